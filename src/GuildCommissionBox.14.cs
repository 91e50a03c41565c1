/*
 * Runs the countdown and buy button of a guild commission box. Click handlers stamp the last-tick
 * time, set the button label and rebind its click handler. Init and the two send paths derive the
 * countdown from stored seconds counts measured against a clock. The two update methods are called
 * repeatedly: each adds the real time elapsed since the previous tick and lowers the countdown in
 * whole seconds, firing a finish callback once it reaches zero.
 */
using UnityEngine;
using System;

public partial class GuildCommissionBox : MonoBehaviour
{
    void effectBuyButtonClick()
    {
        Main.ShowWaitingPanel(0x3, string.Empty);
        Main.instance.setEffectParameter(this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
        // The stored count is taken as seconds after the constructor's base date, converted to
        // local time, and compared with the server clock rather than Main.CurrentDateTime.
        DateTime time = new DateTime(0x7b2, 1, 1, 0, 0, 0, 0).AddSeconds((double) this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ).ToLocalTime();
        DateTime time2 = Main.GetServerDateTime();
        TimeSpan span = time.Subtract(time2);
        // The span goes into the field that initGuildCommissionBox later reads as seconds after
        // the same base date, while the countdown restarts from the raw stored count.
        this.ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = (uint) span.TotalSeconds;
        this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
        this.setCountdown();
    }

    public void initGuildCommissionBox()
    {
        DateTime time = new DateTime(0x7b2, 1, 1, 0, 0, 0, 0).AddSeconds((double) this.ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ).ToLocalTime();
        DateTime time2 = Main.CurrentDateTime();
        // Once the target time has passed, the countdown is forced to 1 so that the checks below
        // hide the countdown label but keep the buy label.
        if (time2 >= time)
        {
            this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 1;
        }
        else
        {
            TimeSpan span = time.Subtract(time2);
            // A zero countdown is filled from the span and then capped. For example, with a span
            // of 300 seconds and a cap of 120, the countdown goes 0, then 300, then 120.
            if (this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0)
            {
                this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = (uint) span.TotalSeconds;
            }
            if (this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ)
            {
                this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
            }
            this.labelCountdown.text = Main.FormatRemainingTime(this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
        }
        this.labelCountdown.enabled = this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1;
        this.labelBuyButton.enabled = this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ != 0;
        this.handleLogic();
    }

    void updateCountdown()
    {
        if (this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 0)
        {
            // The accumulator grows by the real time since the previous tick, so the timestamp
            // must be set before the first call or the first step counts all time since it was
            // last set.
            this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ += Time.time - this.ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ;
            if (this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ >= 1008f)
            {
                // Subtracting only when the countdown is larger keeps the unsigned value from
                // wrapping; otherwise it clamps to zero.
                if (this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > (uint) this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ)
                {
                    this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ -= (uint) this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ;
                }
                else
                {
                    this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 0;
                }
                if (this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0)
                {
                    this.labelCountdown.enabled = true;
                    this.labelBuyButton.enabled = false;
                    this.onCountdownFinished();
                }
                else
                {
                    this.labelCountdown.text = Main.SecondToTimeString(this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
                }
                // Only the whole seconds are removed and the fraction carries over. For example,
                // an accumulator of 1010.4 takes 1010 off the countdown and leaves 0.4.
                this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ -= (float) ((uint) this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ);
            }
        }
        this.ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
    }

    void partnerBuyButtonClick()
    {
        // Resetting the timestamp makes the next update measure only the time since this click.
        this.ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
        this.labelBuyButton.text = Main.gGlobal.gameData.messageTable.getDescription("MSG_PARTNER_CLASS_");
        this.buttonBuy.onButtonClick = new GOButton.OnButtonClick(this.onBuyButtonClick);
    }

    void pointBuyButtonClick()
    {
        this.ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
        this.labelBuyButton.text = Main.gGlobal.gameData.messageTable.getName("WarriorPoint");
        this.buttonBuy.onButtonClick = new GOButton.OnButtonClick(this.onBuyButtonClick);
    }

    void updateSpeedUpCountdown()
    {
        if (this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 0)
        {
            this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ += Time.time - this.ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ;
            // This is the same stepping as updateCountdown, but with its own threshold, formatter
            // and finish callback.
            if (this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ >= 1332f)
            {
                if (this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > (uint) this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ)
                {
                    this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ -= (uint) this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ;
                }
                else
                {
                    this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 0;
                }
                if (this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0)
                {
                    this.labelCountdown.enabled = true;
                    this.labelBuyButton.enabled = false;
                    this.onSpeedUpCountdownFinished();
                }
                else
                {
                    this.labelCountdown.text = Main.FormatCountdown(this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
                }
                this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ -= (float) ((uint) this.ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ);
            }
        }
        this.ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
    }

    void sendUpdateCommissionMsg()
    {
        Main.ShowWaitingPanel(5, string.Empty);
        Main.instance.setEffectParameter(this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
        DateTime time = new DateTime(0x7b2, 1, 1, 0, 0, 0, 0).AddSeconds((double) this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ).ToLocalTime();
        DateTime time2 = Main.CurrentDateTime();
        TimeSpan span = time.Subtract(time2);
        this.ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = (uint) span.TotalSeconds;
        this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
        this.UpdateColdDownTime();
    }

    public void refreshBuyButton()
    {
        // The button is usable only while the countdown is at or below the threshold and Main has
        // no sell controller; the same flag drives the button, its UI state and its sprite.
        bool flag = (((float) this.ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ <= 1124f) && (Main.instance.sellController == null)) ? true : false;
        this.buttonBuy.enabled = flag;
        this.uiButtonBuy.isEnabled = flag;
        this.spriteBuyButton.spriteName = !flag ? "rtpFBLogin" : "CLReward_RewardType";
    }

    public static GuildCommissionBox instantiateObject(GameObject parent)
    {
        GameObject obj2 = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("100%") as GameObject, new Vector3(55f, 1483f, 1220f), Quaternion.identity);
        // Local position and scale are set after reparenting, so they are relative to the parent.
        obj2.transform.parent = parent.transform;
        obj2.transform.localPosition = new Vector3(1805f, 1033f, 1127f);
        obj2.transform.localScale = new Vector3(1595f, 882f, 1373f);
        return obj2.GetComponent<GuildCommissionBox>();
    }

    void warriorSpeedUpButtonClick()
    {
        this.ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
        this.labelBuyButton.text = Main.gGlobal.gameData.messageTable.getDescription("MSG_GUILD_EFFECT_COMMAND_SPEED_UP");
        // Unlike the other click handlers, this one routes the buy button to the speed-up handler.
        this.buttonBuy.onButtonClick = new GOButton.OnButtonClick(this.onSpeedUpButtonClick);
    }
}
