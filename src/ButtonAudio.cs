/*
 * Plays the named sound through AudioControl each time this object's Button is clicked, then asks
 * Unity to unload unused assets.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAudio : MonoBehaviour
{
    private AudioControl Audio_Control;
    public string AudioName;
    private Button Btn;

    private void Start()
    {
        Audio_Control = FindObjectOfType<AudioControl>();
        Btn = GetComponent<Button>();
        Btn.onClick.AddListener(() => BtnClick());
    }

    public void BtnClick()
    {
        Audio_Control.PlayAudio(AudioName, 5);
        Resources.UnloadUnusedAssets();
    }
}
