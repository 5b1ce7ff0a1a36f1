/*
 * Shows a random avatar sprite in this Image, then loops without end. It shrinks to zero over 0.75
 * seconds, swaps to another random avatar, grows back over 0.75 seconds and repeats. Each tween's
 * completion callback starts the next step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WhosThatAnimal : MonoBehaviour {

    Image animal;

    List<Avatars.Avatar> avatars;

	// Use this for initialization
	void Start () 
    {
        avatars = Avatars._instance.avatars;

        animal = GetComponent<Image>();

        animal.sprite = avatars.PickRandom().sprite;

        ScaleDown();
	}
	
    void ScaleDown()
    {
       LeanTween.scale(animal.gameObject, Vector3.zero, 0.75f).setEase(LeanTweenType.easeInCirc).setOnComplete(ChooseAnotherAnimal);
    }

    void ChooseAnotherAnimal()
    {
        animal.sprite = avatars.PickRandom().sprite;

        LeanTween.scale(animal.gameObject, Vector3.one, 0.75f).setEase(LeanTweenType.easeOutCirc).setOnComplete(ScaleDown);
    }
}
