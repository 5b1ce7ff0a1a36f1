/*
 * Plain data carriers whose constructors copy each argument into the public field of the same
 * name, with no range checks and no derived values. Options bundles board size, an orientations
 * list, blank-filling, an attempt limit and an overlap preference; Location pairs coordinates with
 * an orientation name and an overlap count.
 */
using System.Collections.Generic;

/// <summary>
/// Point
/// </summary> 
public class Point
{
    public int x;
    public int y;

    public Point(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

/// <summary>
/// Location
/// </summary> 
public class Location
{
    public int x;
    public int y;
    public string orientation;
    public int overlap;

    public Location(int x, int y, string orientation, int overlap)
    {
        this.x = x;
        this.y = y;
        this.orientation = orientation;
        this.overlap = overlap;
    }
}

/// <summary>
/// Orientation
/// </summary> 
public class Orientation
{
    public int x;
    public int y;
    public int w;
    public int h;
    public int l;

    public Orientation(int x,int y,int w,int h,int l)
    {
        this.x=x;
        this.y=y;
        this.w=w;
        this.h=h;
        this.l=l;
    }
}

/// <summary>
/// Options
/// </summary> 
public class Options
{
    public int height;
    public int width;
    public List<string> orientations;
    public bool fillBlanks;
    public int maxAttempts;
    public bool preferOverlap;

    /// <summary>
    /// Short form that fixes fillBlanks to true and maxAttempts to 3, so Options(h, w, list, p)
    /// equals Options(h, w, list, true, 3, p).
    /// </summary>
    public Options(int height, int width, List<string> orientations, bool preferOverlap)
    {
        this.height = height;
        this.width = width;
        // Only the list reference is stored, so later changes the caller makes to that list are
        // seen through this Options.
        this.orientations = orientations;
        this.fillBlanks = true;
        this.maxAttempts = 3;
        this.preferOverlap = preferOverlap;
    }

    public Options(int height, int width, List<string> orientations, bool fillBlanks, int maxAttempts, bool preferOverlap)
    {
        this.height = height;
        this.width = width;
        this.orientations = orientations;
        this.fillBlanks = fillBlanks;
        this.maxAttempts = maxAttempts;
        this.preferOverlap = preferOverlap;
    }
}
