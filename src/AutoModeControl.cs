/*
 * Puts auto mode behind an ad. ShowDialog turns auto on directly when ads are removed. Otherwise
 * it shows the offer dialog if AdColonyManager holds a loaded ad, or the failure dialog if it does
 * not. LookAds hides the dialog and hands SetAuto to the manager, which runs it once the ad
 * closes.
 */
using UnityEngine;
using UnityEngine.Events;

public class AutoModeControl : MonoBehaviour
{
    private LocalDataControl LocalData_Control;
    private AdColonyManager AdColony_Manager;

    public DialogClass AdsFial_Dialog;
    public AutoWorkControl AutoWork_Control;
    public DialogClass Dialog;
    private UnityAction Auto_Action;

    private void Start()
    {
        LocalData_Control = FindObjectOfType<LocalDataControl>();
        AdColony_Manager = FindObjectOfType<AdColonyManager>();
    }

    private void Update()
    {
    }

    public void ShowDialog()
    {
        // For whole numbers, "> 0" is the same test as the manager's "< 1" check.
        if (PlayerPrefs.GetInt("Remove_Ads") > 0)
        {
            SetAuto();
        }
        else if (AdColony_Manager.GetRewardAds())
        {
            Dialog.SetMessage();
        }
        else
        {
            print("調不到廣告");
            AdsFial_Dialog.SetMessage();
        }
    }

    public void HideDialog()
    {
        Dialog.gameObject.SetActive(false);
    }

    public void LookAds()
    {
        Dialog.gameObject.SetActive(false);
        Auto_Action = SetAuto;
        AdColony_Manager.RequestAd(Auto_Action);
    }

    public void SetAuto()
    {
        AutoWork_Control.EnabledAuto();
    }
}
