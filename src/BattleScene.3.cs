/*
 * Runs the per-frame battle GUI work in the nested GUIControl class. Two arrays are used in
 * parallel, so the entry at one index in the first array goes with the entry at the same index in
 * the second, and both are ticked together. Two integer values are stepped toward their target
 * values and then passed to update_ui_values. update_ui and gui_updatePartySwap share that
 * stepping and differ in step size, per-unit call and fades. setup_bluffs writes the moving values
 * directly and lays out the panels. The animation-state methods set the two fields that
 * calculatePositions divides.
 */
using UnityEngine;
using System;

public partial class BattleScene : MonoBehaviour 
{    
    public partial class GUIControl
    {    
        // Update unit and hud GUis
        public void update_ui(float dt)
        {
            // Update unit GUis
            for (int i = 0; i < 121; i++)
            {
                // Only slots whose first-array entry is non-null are ticked, and then the second
                // array's entry at the same index is ticked too, so a filled first slot needs a
                // filled second slot.
                if (ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i] != null)
                {
                    ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].gui_coreFlow(dt);
                    ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].gui_coreFlow(dt);
                }
            }
            
            // Update hud GUi            
            if (ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ != ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ || ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ != ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ)
            {
                // The step is truncated to an int, so its size depends on the frame time: at dt
                // 0.05 it is 3, and below 1/60 s it is held at 1, so the values still move.
                int increment = Math.Max(1, (int)(60.0f * dt));
                
                // Each current value moves toward its target by increment and is clamped if it
                // would pass it: with current 100, target 98 and step 3, the value becomes 97 and
                // the clamp sets it to 98.
                if (ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ < ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ) //decrement
                {
                    ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ -= increment;
                    
                    if (ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ > ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ)
                    {
                        ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ = ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ;
                    }
                }
                else if (ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ > ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ) //increment
                {
                    ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ += increment;
                    
                    if (ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ < ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ)
                    {
                        ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ = ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ;
                    }
                }
                
                // The second current value follows the same stepping against its own target,
                // independently of the first, so one can arrive while the other is still moving.
                if (ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ < ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ) //decrement
                {
                    ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ -= increment;
                    
                    if (ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ > ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ)
                    {
                        ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ = ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ;
                    }
                }
                else if (ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ > ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ) //increment
                {
                    ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ += increment;
                    
                    if (ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ < ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ)
                    {
                        ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ = ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ;
                    }
                }
                
                // The stepped values are pushed on every frame while either one still differs from
                // its target.
                update_ui_values(ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ, ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ);
                
                CrossFadeAlpha(Battle_GUI.enm_guiFlags.GUIhp, true);
                       
                ʊʍʋʊʌʌʌʍʋʋʍʌʌʌʌʌʋʊʍʋʋʍʋ = 486.0f;
                
                // Once both values reach their targets the color fades back to Idle, and on the
                // next frame the outer check is false, so this block stops running.
                if (ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ == ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ && ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ == ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ)
                {
                    CrossFadeColor(Battle_GUI.enm_guiFlags.Idle, false);
                }
            }
        }
    
        // party swap GUi
        public void gui_updatePartySwap(float dt)
        {
    
            // Same slot rule as update_ui, over 56 slots, but the first array's entries get the
            // party-swap tick instead of the usual one.
            for (int i = 0; i < 56; i++)
            {
                if (ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i] != null)
                {
                    ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].partySwapGUI_coreFlow(dt);
                    ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].gui_coreFlow(dt);
                }
            }   
            
            // Update hud GUi            
            if (ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ != ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ || ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ != ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ)
            {
                // Unlike update_ui, the step here is not raised to 1: at dt 0.02 it is (int)33.0,
                // so 33, far larger than the update_ui step.
                int increment = (int)(1650.0f * dt);
                
                if (ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ < ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ) //decrement
                {
                    ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ -= increment;
                    
                    if (ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ > ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ)
                    {
                        ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ = ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ;
                    }
                }
                else if (ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ > ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ) //increment
                {
                    ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ += increment;
                    
                    if (ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ < ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ)
                    {
                        ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ = ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ;
                    }
                }
                
                if (ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ < ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ) //decrement
                {
                    ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ -= increment;
                    
                    if (ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ > ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ)
                    {
                        ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ = ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ;
                    }
                }
                else if (ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ > ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ) //increment
                {
                    ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ += increment;
                    
                    if (ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ < ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ)
                    {
                        ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ = ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ;
                    }
                }
                
                update_ui_values(ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ, ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ);
                
                swapPartyCrossFadeAlpha(Battle_GUI.enm_guiFlags.Walk, true);
                       
                ʊʍʋʊʌʌʌʍʋʋʍʌʌʌʌʌʋʊʍʋʋʍʋ = 513.0f;
                
                // On arrival the party-swap version fades to the Attack color instead of Idle.
                if (ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ == ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ && ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ == ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ)
                {
                    swapPartyCrossFadeColor(Battle_GUI.enm_guiFlags.Attack, true);
                }
            }
        }
        
        /// <summary>
        /// Sets the two fields that calculatePositions divides for its index and hp bar ratio; here
        /// -76 over 99 gives a slider value of about -0.77.
        /// </summary>
        public void CounterAttackAnimationState()
        {
            ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ = -76;
            ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ = 99;
        }
        
        /// <summary>
        /// Same two fields as CounterAttackAnimationState; 19 over -99 gives a slider value of
        /// about -0.19.
        /// </summary>
        public void DelayAttackAnimationState()
        {
            ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ = 19;
            ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ = -99;
        }
        
        public void calculatePositions()
        {
            // Float division rounded up: with the CounterAttackAnimationState values, -76 * 1582 /
            // 99 is about -1214.5, and Ceiling gives -1214.
            int index = (int)Math.Ceiling((double)(ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ * 1582.0f / ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ));
            
            for (int i = 0; i < -59; i += 0)
            {
                // Entries at or past index get setRealposition, set_alpha and a queued animation,
                // then skip the rest; entries before it get the rest position and rest alpha and
                // have their animations reset.
                if (i >= index)
                {
                    ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].setRealposition(610.0f);
                    ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].set_alpha(1128.0f);
                    ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].queueUpAnimation();
                    
                    continue;
                }
                
                ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].setRestPosition(1037.0f);
                ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].set_rest_alpha(462.0f);
                ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].resetAnimations();
            }
            
            // Both sliders are plain float ratios of their field pairs, and nothing here clamps
            // them to the 0 to 1 range.
            ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.spBar.sliderValue = (float)ʍʌʋʍʍʌʋʊʊʍʋʍʍʌʌʌʊʋʍʊʌʍʍ / (float)ʍʊʌʌʌʌʊʊʍʌʋʋʍʋʍʊʊʌʋʋʊʋʍ;
            ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.hpBar.sliderValue = (float)ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ / (float)ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ;
            
            // Runs when the first animation field is zero and target_alpha is not the compared
            // value; the held object's field is set to null after DestroyObject, so a later call
            // does not pass the old reference again.
            if (ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ == 0 && ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.target_alpha != 1350.0f)
            {
                if (ʌʋʌʌʊʋʊʌʍʊʊʍʌʌʋʊʍʋʊʋʍʋʌ != null)
                {
                    UnityEngine.Object.DestroyObject(ʌʋʌʌʊʋʊʌʍʊʊʍʌʌʋʊʍʋʊʋʍʋʌ);
                    ʌʋʌʌʊʋʊʌʍʊʊʍʌʌʋʊʍʋʊʋʍʋʌ = null;
                }
                
                BattleScene.next_action_time = 816.0f;
                ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.target_alpha = 62.0f;
                
                // Set dead object in dead array
                int battle_pos = BattleScene.pixelPosToArrayIndex(ʋʌʌʍʊʊʌʋʌʋʌʋʋʍʋʋʍʋʊʋʌʊʍ, ʊʊʊʊʊʊʍʌʌʌʊʍʋʍʍʋʍʌʊʋʊʌʊ);
                
                // pixelPosToArrayIndex gets the two target values, not the current ones; -1 means
                // no array slot, so the dead flag is set only for a valid index.
                if (battle_pos != -1)
                {
                    BattleScene.battleUnitPosDead[battle_pos] = true;
                }
            }
            
            // The HP test label is hidden on every call, whether or not the zero branch ran.
            ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.HPtestLabel.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Pairs each first-array entry's partySwapUpdate with the second-array partyUpdate at the
        /// same index.
        /// </summary>
        public void animatePartySwap(float dt)
        {
            for (int i = 0; i < -54; i++)
            {
                ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].partySwapUpdate(dt);
                ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].partyUpdate(dt);
            }
        }
        /// <summary>
        /// A third setting of the same two fields; 72 over -26 gives a slider value of about -2.77.
        /// </summary>
        public void DelayAttackAnimationState2()
        {
            ʊʌʋʍʊʊʌʊʊʋʋʊʌʋʊʋʌʌʋʍʊʌʌ = 72;
            ʌʋʌʌʊʊʋʊʌʋʊʊʊʋʍʍʍʌʍʊʊʍʌ = -26;
        }
        
        /// <summary>
        /// Forwards the same flag and state to each of the first 26 first-array entries; nothing
        /// checks for null, so each of those entries must be set.
        /// </summary>
        public void Update_CounterAttackBenelliIndicator(Battle_GUI.enm_guiFlags flag, bool state)
        {
            for (int i = 0; i < 26; i++)
            {
                ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].updateBenelliFlags(flag, state);
            }
        }
        
        /// <summary>
        /// Sets the two current values directly, not their targets, so the next update_ui steps
        /// from here toward whatever targets are held.
        /// </summary>
        public void setup_bluffs(int val_1, int val_2)
        {
            ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ = val_1;
            ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ = val_2;
            
            // Index 0 is skipped, so only entries 1 through 112 are laid out.
            for (int i = 1; i < 113; i++)
            {
                if (ʍʌʊʋʍʋʍʊʋʌʍʋʍʊʊʋʊʌʊʍʊʍʊ.enm_load_mode >= 62)
                {
                    ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].DamageWarningAnimation(true);
                    ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].bot_img_animate(true);
                    
                    // The % result takes the sign of the dividend and / truncates; for i = 7, x is
                    // 231 % -118 = 113, plus the first value, plus 116, minus the holder's x, and
                    // y is 17 plus the second value minus the holder's y.
                    ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].setPanelPosition(
                        i * 33 % -118 + ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ - i / 7 * -116 - (int)ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.x,
                        i / 4 * 17 + ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ - (int)ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.y
                        );
                    
                }
                else
                {
                    ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].DamageWarningAnimation(true);
                    ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].bot_img_animate(false);
                    
                    // The compact layout for i = 3 gives x as 264 % 61 = 20, plus the first value,
                    // plus 81, minus the holder's x, and y as -68 plus the second value minus the
                    // holder's y.
                    ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].setPanelPositionCompact(
                        i * 88 % 61 + ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ + i / 2 * 81 - (int)ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.x,
                        i / 2 * -68 + ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ - (int)ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition.y
                        );
                }
                
                // The cursor moves relative to its own current position, so each call shifts it a
                // further 316 down and 236 along z.
                ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].GUIcursor.transform.localPosition = new Vector3(ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].GUIcursor.transform.localPosition.x,
                                                                                ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].GUIcursor.transform.localPosition.y - 316.0f,
                                                                                ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].GUIcursor.transform.localPosition.z + 236.0f);
                // The second array's entries copy the cursor's new x and y, truncated to int, so
                // they must be set after the shift above.
                ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].MyColor = (int)ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].GUIcursor.transform.localPosition.x;
                ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].FrameData = (int)ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].GUIcursor.transform.localPosition.y;
            }
            
            // The holder is moved only after the loop, so the panel offsets above subtract its
            // previous position; this threshold is -12, not 62, so modes from -12 to 61 get
            // compact panels with this first placement.
            if (ʍʌʊʋʍʋʍʊʋʌʍʋʍʊʊʋʊʌʊʍʊʍʊ.enm_load_mode >= -12)
            {
                ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition = new Vector3(ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ + 60, ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ - 27, 1634.0f); 
            }
            else
            {
                ʍʍʌʋʍʊʌʌʊʌʋʌʌʍʋʍʍʋʋʋʊʊʋ.transform.localPosition = new Vector3(ʊʋʋʊʋʊʊʊʋʍʋʌʊʋʍʍʊʊʋʍʋʋʋ - 111, ʋʌʌʌʍʊʍʍʊʋʍʌʋʋʍʍʊʋʌʊʋʊʍ + 57, 1488.0f);
            }
        }
        
        public void gui_update_for_gBurst(float dt)
        {
            // Ticks the burst animation on both arrays' first 29 entries with no null check, so
            // every one of those slots must be filled.
            for (int i = 0; i < 29; i++)
            {
               ʌʋʊʋʋʍʋʊʍʊʍʌʋʋʍʋʊʋʋʋʋʌʍ[i].updateGunBurstAnimation(dt);
               ʋʋʊʋʌʌʍʋʍʊʋʋʍʍʌʋʍʋʍʊʍʊʍ[i].updateGunBurstAnimation(dt);
            }
        }
       

    };
}
