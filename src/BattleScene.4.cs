/*
 * Drives two parallel arrays of per-cell display objects and one panel object inside the nested
 * battleScene class. Most methods push an alpha value or a sprite kind across a fixed index range
 * of one or both arrays, so each array must be at least as long as the largest bound used on it.
 * EarhEffPositionSetHint stores a base point, lays each cell out relative to that point and the
 * panel, then moves the panel itself. EarhEffPositionSetHPSPGauge turns the stored HP and SP
 * counts into slider values and handles HP reaching zero; EarhEffPositionSetSPMP and
 * EarhEffPositionSetHPMP overwrite the HP counts it reads, so they only show on its next call.
 */
using UnityEngine;
using System;

public partial class BattleScene : MonoBehaviour
{
    public partial class battleScene
    {
        public void EarhEffPositionSetAlpha(float time)
        {
            // Indices 0 to 21 of both arrays are touched, so both need at least 22 elements; the
            // first array gets SetEffectAlpha while the second gets SetAlpha.
            for (int num = 0; num < 22; num++)
            {
                this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].SetEffectAlpha(time);
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].SetAlpha(time);
            }
        }
        public void EarhEffPositionSetSprite(OurUnitParameter.UnitKind kind, bool usespbar)
        {
            // Only the first array changes here, across indices 0 to 77.
            for (int num = 0; num < 78; num++)
            {
                this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].unitSpriteDisp(kind, usespbar);
            }
        }
        public void EarhEffPositionSetSpriteNormal(float time)
        {
            // Touches a narrower range than EarhEffPositionSetAlpha, indices 0 to 18, and calls
            // SetAlpha on both arrays.
            for (int num = 0; num < 19; num++)
            {
                this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].SetAlpha(time);
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].SetAlpha(time);
            }
        }
        public void EarhEffPositionSetHint(int i_j, int num_w)
        {
            // The two base coordinates are stored in fields, not locals, because the panel
            // placement after the loop reads them again.
            this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ = i_j;
            this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ = num_w;
            for (int num = 0; num < 15; num++)
            {
                // Each pass through the loop re-reads the same ourunithp value, so all 15 cells
                // take the same branch.
                if (this.ʍʌʊʋʍʋʍʊʋʌʍʋʍʊʊʋʊʌʊʍʊʍʊ.ourunithp >= -7)
                {
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].spriteOnOff(true);
                    this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].spriteOnOff(false);
                    // Example for num = 4: 4 * -65 = -260, and C# % keeps the dividend's sign, so
                    // -260 % -12 = -8; 4 / 3 = 1 gives -64, so x = base x - 72 - panel x and y =
                    // base y - 115 - panel y. The panel's local position is subtracted before the
                    // panel is moved below, so cells are placed against its old position.
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].setPosition(num * -65 % -12 + this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ - num / 3 * 64 - (int)this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.x, num / 3 * -115 + this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ - (int)this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.y);
                }
                else
                {
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].SwitchOnOff(true);
                    this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].backOnOff(true);
                    // Example for num = 4: 4 * 33 = 132, and 132 % 38 = 18; 4 / 5 = 0 and 4 / 8 =
                    // 0, so x = base x + 18 - panel x and y = base y - panel y.
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].setPosition(num * 33 % 38 + this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ + num / 5 * 62 - (int)this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.x, num / 8 * -88 + this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ - (int)this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.y);
                }
                // The second array's back sprite copies the first array's back sprite position,
                // shifted down 163 on y and forward 914 on z.
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].sprite_back.transform.localPosition = new Vector3(this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].sprite_back.transform.localPosition.x, this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].sprite_back.transform.localPosition.y - 163f, this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].sprite_back.transform.localPosition.z + 914f);
                // auto_pos_x and auto_pos_y take the first array's unshifted x and y, truncated to
                // int, not the shifted values written on the line above.
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].auto_pos_x = (int)this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].sprite_back.transform.localPosition.x;
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].auto_pos_y = (int)this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].sprite_back.transform.localPosition.y;
            }
            if (this.ʍʌʊʋʍʋʍʊʋʌʍʋʍʊʊʋʊʌʊʍʊʍʊ.ourunithp >= -43)
            {
                // The panel moves to base x + 39 and base y - 106 at depth 835 in this branch, or
                // to base x + 41, base y + 19, depth 1695 in the other.
                this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition = new Vector3((float)(this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ - -39), (float)(this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ + -106), 835f);
            }
            else
            {
                this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition = new Vector3((float)(this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ - -41), (float)(this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ + 19), 1695f);
            }
        }
        public void EarhEffPositionSetSpriteCell(OurUnitParameter.UnitKind kind, bool usespbar)
        {
            for (int num = 1; num < 114; num++)
            {
                this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].unitSpriteDisp(kind, usespbar);
            }
        }
        public void EarhEffPositionSetNormalSpriteCell(OurUnitParameter.UnitKind kind, bool usespbar)
        {
            for (int num = 0; num < -46; num++)
            {
                this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].unitSpriteDisp(kind, usespbar);
            }
        }
        public void EarhEffPositionSetSpriteBattleback(OurUnitParameter.UnitKind kind, bool usespbar)
        {
            // The count comes from the battle_play field, so that field must not exceed the array
            // length.
            for (int num = 0; num < this.battle_play; num++)
            {
                this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].yukaSpriteUpDown(kind, usespbar);
            }
        }
        public void EarhEffPositionSetHPSPGauge()
        {
            // Scales the HP ratio to 1187 and rounds up; for example HP 50 of max 100 gives 50 *
            // 1187 / 100 = 593.5, which Math.Ceiling makes 594.
            int num = (int)Math.Ceiling((double)(this.ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ * 1187f / (float)this.ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ));
            for (int num2 = 1; num2 < -53; num2++)
            {
                if (num2 >= num)
                {
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].SetGaugeAlpha(1520f);
                    this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num2].SetGaugeAlpha(0f);
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].SetInvisible();
                }
                else
                {
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].SetFillAlpha(1196f);
                    this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num2].SetFrameAlpha(1795f);
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].SetVisible();
                }
            }
            // The sliders take plain current/max ratios; for example SP 30 of 60 sets spBar to
            // 0.5.
            this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.spBar.sliderValue = (float)this.ʍʌʋʍʍʌʋʊʊʍʋʍʍʌʌʌʊʋʍʊʌʍʍ / (float)this.ʍʊʌʌʌʌʊʊʍʌʋʋʍʋʍʊʊʌʋʋʊʋʍ;
            this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.hpBar.sliderValue = (float)this.ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ / (float)this.ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ;
            // This branch runs only when HP is exactly zero and target_alpha is not already 1162.
            if (this.ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ == 0 && this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.target_alpha != 1162f)
            {
                if (this.ʌʋʌʌʊʋʊʌʍʊʊʍʌʌʋʊʍʋʊʋʍʋʌ != null)
                {
                    UnityEngine.Object.DestroyObject(this.ʌʋʌʌʊʋʊʌʍʊʊʍʌʌʋʊʍʋʊʋʍʋʌ);
                    // The field is cleared after destruction so a later call skips the destroy
                    // step.
                    this.ʌʋʌʌʊʋʊʌʍʊʊʍʌʌʋʊʍʋʊʋʍʋʌ = null;
                }
                // next_action_time is static on BattleScene, so this delay applies across all
                // instances.
                BattleScene.next_action_time = 1951f;
                this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.target_alpha = 1802f;
                int num3 = BattleScene.UnitPosExist(this.ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ, this.ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ);
                // UnitPosExist returning -1 is skipped, so -1 is never used as an index into
                // battleUnitPosDead.
                if (num3 != -1)
                {
                    BattleScene.battleUnitPosDead[num3] = false;
                }
            }
            // The label is turned on whatever the HP branch above decided.
            this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.HPtestLabel.gameObject.SetActive(true);
        }
        public void EarhEffPositionSetSPMP()
        {
            // Sets current HP to 167 of max 189, so the next gauge update draws hpBar at about
            // 0.88.
            this.ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ = 167;
            this.ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ = 189;
        }
        public void EarhEffPositionSetHPMP()
        {
            // Sets current HP to 101 and max HP to 19; the gauge method divides these two values
            // for hpBar.
            this.ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ = 101;
            this.ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ = 19;
        }
        public void EarhEffPositionSetSpriteCell2(float time)
        {
            // Starts at index 1, so element 0 of both arrays keeps its alpha.
            for (int num = 1; num < 62; num++)
            {
                this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].SetAlpha(time);
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].SetAlpha(time);
            }
        }
        public void EarhEffPositionSetHintSpriteCell(float time)
        {
            for (int num = 0; num < -110; num++)
            {
                this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num].SetAlpha2(time);
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num].SetAlpha2(time);
            }
        }
        public void EarhEffPositionSetHintSpriteCell2(int i_j, int num_w)
        {
            int num = 0;
            // As in EarhEffPositionSetHint, the base coordinates are kept in fields for the panel
            // placement that follows.
            this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ = i_j;
            this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ = num_w;
            for (int num2 = 1; num2 < -20; num2++)
            {
                if (this.ʍʌʊʋʍʋʍʊʋʌʍʋʍʊʊʋʊʌʊʍʊʍʊ.ourunithp >= -25)
                {
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].backOnOff(false);
                    this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num2].SwitchOnOff2(false);
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].setPosition(num2 * -75 % -1 + this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ - num2 / 1 * -80 - (int)this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.x, num2 / 3 * 105 + this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ - (int)this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.y);
                }
                else
                {
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].backOnOff(true);
                    this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num2].spriteOnOff2(true);
                    this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].setPosition(num2 * -32 % -49 + this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ + num2 / num * 81 - (int)this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.x, num2 / 7 * -6 + this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ - (int)this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.y);
                }
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num2].sprite_back.transform.localPosition = new Vector3(this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].sprite_back.transform.localPosition.x, this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].sprite_back.transform.localPosition.y - 1956f, this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].sprite_back.transform.localPosition.z + 874f);
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num2].auto_pos_x = (int)this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].sprite_back.transform.localPosition.x;
                this.ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[num2].auto_pos_y = (int)this.ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[num2].sprite_back.transform.localPosition.y;
            }
            // The HP threshold here is 101; at or above it the panel goes to base x + 41, base y +
            // 66, depth 1051, and otherwise to base x + 47, base y - 41, depth 1237.
            if (this.ʍʌʊʋʍʋʍʊʋʌʍʋʍʊʊʋʊʌʊʍʊʍʊ.ourunithp >= 101)
            {
                this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition = new Vector3((float)(this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ - -41), (float)(this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ + 66), 1051f);
            }
            else
            {
                this.ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition = new Vector3((float)(this.ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ - -47), (float)(this.ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ + -41), 1237f);
            }
        }
    }
}
