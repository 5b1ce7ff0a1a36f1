/*
 * Sends messages to the Purchaser and the store and info canvases through the "send" command, and
 * reads the log lines that come back. It also reads the positions, angles, scales and colours left
 * after the panels' one-second moves. Static settings such as UnityPurchasing.paid and
 * Application.platform are changed only inside try and put back in finally, so later tests start
 * from the defaults.
 */
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : SceneTest
{
    [Fact]
    public void APurchaseIsDeclinedUnlessTheStoreIsPaid()
    {
        var product = Purchaser.kProductIDConsumableTwozaps;
        Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + product + "', PurchaseFailureReason: PaymentDeclined",
            Log(() => Commands.Run("send Purchaser BuyConsumableTwozaps")));

        // With paid unset the purchase fails as declined; setting it lets the same purchase pass.
        UnityPurchasing.paid = true;
        try
        {
            Assert.Contains("ProcessPurchase: PASS. Product: '" + product + "'", Log(() => Commands.Run("send Purchaser BuyConsumableTwozaps")));
        }
        finally
        {
            UnityPurchasing.paid = false;
        }
    }

    [Fact]
    public void ThePanelsGlideInAndOut()
    {
        var camera = Find<Transform>("StoreCamera");
        var start = camera.position;
        Commands.Run("send StoreCanvas ToggleOn");
        Commands.Run("wait 1");
        // After one second the camera rests at (600, 600, −20), the store button is turned to 225
        // degrees and the inventory has shrunk to nothing.
        Assert.Equal(new Vector3(600, 600, -20), camera.position);
        Assert.Equal(225, Find<Transform>("StoreButton").eulerAngles.z);
        Assert.Equal(Vector3.zero, Find<Transform>("StoreInventory").localScale);
        Commands.Run("send StoreCanvas ToggleOn");
        Commands.Run("wait 1");
        Assert.Equal(start, camera.position);
        Assert.Equal(Vector3.one, Find<Transform>("StoreInventory").localScale);

        var button = Find<UnityEngine.UI.Image>("InfoButton");
        Commands.Run("send InfoCanvas ToggleOn");
        Commands.Run("wait 1");
        // The info button turns white when the info canvas opens and black again when it closes.
        Assert.Equal(Color.white, button.color);
        Commands.Run("send InfoCanvas ToggleOn");
        Commands.Run("wait 1");
        Assert.Equal(Color.black, button.color);
    }

    [Fact]
    public void AnUnsoldProductIsUnrecognisedAndOnlyAppleRestores()
    {
        var purchaser = Find<Purchaser>("Purchaser");
        Assert.Contains("ProcessPurchase: FAIL. Unrecognized product: 'other'",
            Log(() => purchaser.ProcessPurchase(new PurchaseEventArgs(new Product("other")))));
        // On LinuxPlayer, restoring is refused and the current platform is named in the log line.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", Log(purchaser.RestorePurchases));

        Application.platform = RuntimePlatform.IPhonePlayer;
        try
        {
            Assert.Contains("RestorePurchases started", Log(purchaser.RestorePurchases));
        }
        finally
        {
            Application.platform = RuntimePlatform.LinuxPlayer;
        }
    }
}
