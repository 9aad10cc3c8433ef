// Stand-in for the mobile native popups and device services (preloader, messages, dialogs, rate-us, notifications, sharing, gallery, camera, analytics, immersive mode, push): each prints what a person would see, and the host answers it as the person would.
using System;
using UnityEngine;

namespace SA.Pattern
{
    public class Singleton<T> where T : class, new()
    {
        static T _instance;
        public static T instance { get { return _instance ?? (_instance = new T()); } }
        public static T Instance { get { return instance; } }
    }
}

namespace SA.Common.Animation
{
    public enum EaseType { linear }
}

namespace CameraShot
{
    public enum CameraShotMode { Photo }
}

public enum MNDialogResult { YES, NO, RATED, REMIND, DECLINED, CLOSED }

public static class MNP
{
    public static bool Showing;
    public static void ShowPreloader(string title, string message) { Showing = true; Engine.Print("Preloader on: " + (title + " " + message).Trim()); }
    public static void HidePreloader()
    {
        if (!Showing) return;
        Showing = false;
        Engine.Print("Preloader off");
    }
}

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message) { Engine.Print("Message: " + title + ": " + message); }
}

/// <summary>A popup that waits for the person's answer; the newest open one takes the next answer.</summary>
public abstract class MNPopup
{
    public static MNPopup Open;
    public event Action<MNDialogResult> OnComplete;

    protected void Show(string text) { Open = this; Engine.Print(text); }

    /// <summary>The person's answer to the open popup.</summary>
    public static void Answer(MNDialogResult result)
    {
        MNPopup p = Open;
        if (p == null) { Engine.Print("No dialog is open"); return; }
        Open = null;
        p.OnComplete?.Invoke(result);
    }
}

public class MobileNativeDialog : MNPopup
{
    public MobileNativeDialog(string title, string message, string yes, string no) { Show("Dialog: " + title + ": " + message + " [YES: " + yes + "] [NO: " + no + "]"); }
}

public class MobileNativeRateUs : MNPopup
{
    readonly string title, rate, later, decline;
    public MobileNativeRateUs(string title, string message, string rate, string later, string decline)
    {
        this.title = title; this.rate = rate; this.later = later; this.decline = decline;
    }
    /// <summary>
    /// The Apple ID and the Android app URL are dropped in this stub, while the plug-in's rate-us
    /// popup keeps them to open the store page when the person rates.
    /// </summary>
    public void SetAppleId(string id) { }
    public void SetAndroidAppUrl(string url) { }
    public void Start() { Show("Rate us: " + title + " [RATED: " + rate + "] [REMIND: " + later + "] [DECLINED: " + decline + "]"); }
}

public class UM_NotificationController
{
    public void CancelAllLocalNotifications() { Engine.Print("Local notifications cancelled"); }
}

public static class UM_ShareUtility
{
    public static void ShareMedia(string title, string message, Texture2D texture) { Engine.Print("Share: " + title + ": " + message + " (image " + texture.width + "x" + texture.height + ")"); }
}

public class UM_Camera
{
    public void SaveImageToGalalry(Texture2D texture) { Engine.Print("Saved to gallery: image " + texture.width + "x" + texture.height); }
}

public enum AndroidDialogTheme { ThemeDeviceDefaultDark, ThemeDeviceDefaultLight }

public static class AN_PoupsProxy
{
    public static void showMessage(string title, string message, AndroidDialogTheme theme) { Engine.Print("Message: " + title + ": " + message); }
}

public class AndroidImagePickResult
{
    public bool IsSucceeded { get; private set; }
    public string ImagePath { get; private set; }
    public Texture2D Image { get; private set; }
    public AndroidImagePickResult(string path)
    {
        IsSucceeded = path != null;
        ImagePath = path ?? string.Empty;
        if (path != null) Image = new Texture2D(640, 480) { name = path };
    }
}

public class AndroidCamera : SA.Pattern.Singleton<AndroidCamera>
{
    public event Action<AndroidImagePickResult> OnImagePicked;
    public void GetImageFromCamera() { Engine.Print("Camera opened"); }
    /// <summary>The camera's result: a photo's path, or null when the person cancels.</summary>
    public void Deliver(string path) { OnImagePicked?.Invoke(new AndroidImagePickResult(path)); }
}

public class AndroidGoogleAnalytics : SA.Pattern.Singleton<AndroidGoogleAnalytics>
{
    public void StartTracking() { Engine.Print("Analytics tracking started"); }
}

public class ImmersiveMode : SA.Pattern.Singleton<ImmersiveMode>
{
    public void EnableImmersiveMode() { Engine.Print("Immersive mode on"); }
}

public class GoogleCloudMessageService : SA.Pattern.Singleton<GoogleCloudMessageService>
{
    public void Init() { Engine.Print("Push service started"); }
}
