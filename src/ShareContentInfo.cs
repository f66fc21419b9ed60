/*
 * Stores a share video path and a callback class name; setters keep values unchecked, getters
 * return them, and both are null until set.
 */
using UnityEngine;

public class ShareContentInfo
{
    private string shareVideoPath;

    private string callbackClassName;

    public void setShareVideoPath(string videoPath)
    {
        shareVideoPath = videoPath;
    }

    public string getShareVideoPath()
    {
        return shareVideoPath;
    }

    public void setCallbackClassName(string callbackClassName)
    {
        // The "this." prefix is needed because the parameter shadows the field of the same name.
        this.callbackClassName = callbackClassName;
    }

    public string getCallbackClassName()
    {
        return callbackClassName;
    }
}
