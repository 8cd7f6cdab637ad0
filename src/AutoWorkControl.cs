/*
 * While enabled, serves guests automatically for a limited time. About every 0.55 seconds, if the
 * player has no target, it takes a guest from the pool, adds it and resets the player's timer.
 * EnabledAuto starts a 600-second run, locks the button and sets the timer display. When AutoTimer
 * reaches zero, the button is unlocked and the component disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoWorkControl : MonoBehaviour
{
    private GuestPool Guest_Pool;
    public Button AutoButton;
    public float AutoTimer, timer;
    private PlayerControl Player_Control;
    public TimerDisplayControl TimerDisplay_Control;

    private void Start()
    {
        Guest_Pool = FindObjectOfType<GuestPool>();
        Player_Control = FindObjectOfType<PlayerControl>();
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed timestep, so both counters advance in
        // seconds per physics step.
        AutoTimer -= Time.deltaTime;
        timer += Time.deltaTime;

        if (timer >= 0.55f)
        {
            if (Player_Control.Target == null)
            {
                GameObject _Temp = Guest_Pool.GetGuestToList();
                if (_Temp != null)
                {
                    Player_Control.AddGuest(_Temp.GetComponent<GuestClass>());
                    Player_Control.Timer = 0;
                }
            }

            // The timer resets to 0 instead of subtracting 0.55, so any overshoot is dropped. For
            // example, with 0.02 steps it reaches 0.56 and then starts again from 0.
            timer = 0f;
        }

        if (AutoTimer <= 0)
        {
            AutoButton.interactable = true;
            this.enabled = false;
        }
    }

    public void EnabledAuto()
    {
        TimerDisplay_Control = FindObjectOfType<TimerDisplayControl>();
        this.enabled = true;
        AutoTimer = 600;
        TimerDisplay_Control.setTimerDisplay(0, 600);
        AutoButton.interactable = false;
    }
}
