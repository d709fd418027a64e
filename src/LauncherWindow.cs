/*
 * Start wires each serialized button to a click handler that upper-cases the button's GameObject
 * name and opens the matching entry in a fixed social link table.
 */
using MHLab.Patch.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class LauncherWindow : MonoBehaviour
{
    [SerializeField] private System.Collections.Generic.List<Button> btns;

    private System.Collections.Generic.Dictionary<string, string> socialLinks = new System.Collections.Generic.Dictionary<string, string>() {
        { "DISCORD", "https://discord.gg/exampleinvite" },
        { "FACEBOOK", "https://www.facebook.com/ExampleGame" },
        { "TWITTER","https://twitter.com/ExampleGame" },
        { "TWITCH", "https://www.twitch.tv/ExampleStudioDev" },
        { "WEBSITE", "https://game.example/" },
        { "PATREON", "https://www.patreon.com/examplestudio" },
        { "TRELLO", "https://trello.com/b/example/example-game-unity" },
    };

    void Start()
    {
        foreach (Button btn in btns)
        {
            AttachListener(btn);
        }
    }

    private void AttachListener(Button btn)
    {
        // Name is read once here, so later renames of the object do not change the key.
        string name = btn.gameObject.name;
        btn.onClick.AddListener(() => OnClickIcon(name));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnClickIcon(string name)
    {
        string upperName = name.ToUpperInvariant();
        // Names without a matching key throw KeyNotFoundException; "Discord" becomes "DISCORD" and
        // matches.
        Application.OpenURL(this.socialLinks[upperName]);

    }
}
