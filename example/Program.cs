using UnityEngine;

/// <summary>
/// The host's part for the boot screen, as its scene holds it: the Loader with its loading text,
/// the AdManager and the BridgeHandler. The player closes the privacy popup, and frames run
/// until Mainmenu has loaded and the Loader is gone. What is printed is the game's log.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var boot = new GameObject("Loader");
        boot.SetActive(false);
        var loader = boot.AddComponent<Loader>();
        loader.loading = new GameObject("Loading").AddComponent<TextMesh>();
        loader.loading.transform.parent = boot.transform;
        boot.SetActive(true);
        new GameObject("AdManager").AddComponent<AdManager>();
        new GameObject("BridgeHandler").AddComponent<BridgeHandler>();

        string text = loader.loading.text;
        UnityEngine.Debug.Log("Loading text: " + text);
        Host.Frame();
        UnityEngine.Debug.Log("The player closes the privacy popup");
        MIVEFEN.Other.Info.PrivacyPolicy.Close();

        for (int frame = 0; frame < 60 * 60 && (Application.loadedLevelName != "Mainmenu" || Loader.instance != null); frame++)
        {
            Host.Frame();
            if (loader.loading.text != text)
            {
                text = loader.loading.text;
                UnityEngine.Debug.Log("Loading text: " + text);
            }
        }
        UnityEngine.Debug.Log(Loader.instance == null ? "Boot done in " + Time.time.ToString("0.0") + " s: Mainmenu is up" : "Boot did not finish");
    }
}
