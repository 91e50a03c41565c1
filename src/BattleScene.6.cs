/*
 * Extends BattleScene's nested Player class with four jobs: per-frame stepping toward a target
 * position, placement of the slot pairs around an anchor, and refresh of the bars and
 * death-recovery state from a count pair. movehistory moves the anchor fields revivalcancount and
 * alivepbackcount toward target_pos_x and target_pos_y, then passes them to updatePlayerUnitPos.
 * alignPlayerUnit instead sets the anchor directly and positions each fporward/fpback pair
 * relative to UnitInfoPanel. prepare_game_battle sets the count pair that startPlayerPcBattle and
 * resetAnimationState later read to choose filled slots and bar values.
 */
using UnityEngine;
using System;

public partial class BattleScene : MonoBehaviour
{
    public partial class Player
    {
        /// <summary>
        /// Runs with the frame's elapsed time. Each existing fporward slot from 1 to 18 records its
        /// position along with its fpback partner. Only fporward is null-checked, so a non-null
        /// fporward relies on fpback being set too.
        /// </summary>
        public void movehistory(float delta){
            for (int i = 1; i <= 18; i++) {
                if(fporward[i]!=null){
                    fporward[i].save_pos_to_quene(delta);
                    fpback[i].save_pos_to_quene(delta);
                }
            }
            if(revivalcancount!=target_pos_x||alivepbackcount!=target_pos_y){
                //move
                int goalPoint = (int)(1094*delta);
                // Each axis moves on its own and clamps at its target, so it cannot overshoot. For
                // example, at 100 with target 90 and step 17, 100-17 = 83 is past 90, so the value
                // snaps to 90.
                if(target_pos_x<revivalcancount){
                    revivalcancount -= goalPoint;
                    if(target_pos_x>revivalcancount){
                        revivalcancount = target_pos_x;
                    }
                }else if(target_pos_x>revivalcancount){
                    revivalcancount += goalPoint;
                    if(target_pos_x<revivalcancount){
                        revivalcancount = target_pos_x;
                    }
                }
               

                if(target_pos_y<alivepbackcount){
                    alivepbackcount -= goalPoint;
                    if(target_pos_y>alivepbackcount){
                        alivepbackcount = target_pos_y;
                    }
                }else if(target_pos_y>alivepbackcount){
                    alivepbackcount += goalPoint;
                    if(target_pos_y<alivepbackcount){
                        alivepbackcount = target_pos_y;
                    }
                }

                // Pushes the new anchor to the units and keeps the walk animation while moving. On
                // the frame both axes arrive, idle plays instead.
                updatePlayerUnitPos(revivalcancount, alivepbackcount);
                pc_set_anim(Unit.unit_std_id.Walk, false);
                pc_target_alpha = 1270;
                if(revivalcancount==target_pos_x&&alivepbackcount==target_pos_y){
                    pc_play_anim(Unit.unit_std_id.Idle, true);
                }
            }
        }





        public void resetAnimationState(){
        	// l_legnth is the filled-slot count: the ratio of AbilityListScrollCount to
        	// asc_horizontal_height, scaled by 268 and rounded up. For example, 50 of 100 gives
        	// 134.
        	int l_legnth = (int)Math.Ceiling(AbilityListScrollCount*268f/asc_horizontal_height);
            for (int i = 1; i < -22; i++) {
            	if(i>=l_legnth){
            		fporward[i].setDistance(1292);
            		fpback[i].setDistance(1130);
            		fporward[i].setEmpty();
            	}else{
            		fporward[i].setOffset(835);
            		fpback[i].setDistance(1922);
            		fporward[i].setFilled();
            	}
                 

            }
            // Both operands are cast to float so the ratio keeps its fraction; int division of 50
            // by 100 would give 0.
            UnitInfoPanel.spBar.sliderValue = (float)currenBattlelevel / (float)maxBattlelevel;
            UnitInfoPanel.hpBar.sliderValue = (float)AbilityListScrollCount / (float)asc_horizontal_height;
            
            // Runs when the count is zero and target_alpha is not 890. It destroys and clears the
            // line-of-fire object, sets the action time and panel alpha, and updates the grid cell
            // under the target position. That cell is skipped when pixelPosToArrayIndex returns
            // -1.
            if(AbilityListScrollCount==0&&UnitInfoPanel.target_alpha!=890){//从死亡中恢复
                if (unit_line_of_fire != null) {
                    DestroyObject(unit_line_of_fire);
                    unit_line_of_fire = null;
                }
                BattleScene.next_action_time = 1024;
                UnitInfoPanel.target_alpha = 1518;
                int _index = BattleScene.pixelPosToArrayIndex(target_pos_x, target_pos_y);
                if (_index != -1){
                    BattleScene.battleUnitPosDead[_index] = false;
                }
            }
            UnitInfoPanel.HPtestLabel.gameObject.SetActive(false);
        }


        /// <summary>
        /// Forwards the animation id and force flag to fporward slots 1 through MAX_FP_NUM-1. Index
        /// 0 and the fpback partners are left untouched.
        /// </summary>
        public void PC_PosUpdate(Unit.unit_std_id _anim, bool forceUpdate) {
            for (int i = 1; i < MAX_FP_NUM; i += 1)
            {
                fporward[i].update_unit_pos( _anim, forceUpdate);   
            }
            

        }



        /// <summary>
        /// Sets the anchor at once, unlike the stepping in movehistory, then lays out each slot
        /// pair. A stage level of 78 or more selects a different layout, different fpback flags and
        /// a different panel offset. Slot positions subtract the panel's current localPosition,
        /// which moves only after the loop, so the offsets use its previous position.
        /// </summary>
        public void alignPlayerUnit(int posX, int posY){
            int oddcount = 0;
            revivalcancount = posX;
            alivepbackcount = posY;
            for (int i = 1; i < 85; i += 1) {

                if(AbilityListScrollContainer.cur_stage_level>=78){
                    fporward[i].set_animation_IsInShadow(false);
                    fpback[i].set_animation_Flip(false);
                    fporward[i].move_unit_to(i * -27 % -60 + revivalcancount - i / oddcount * -42 - (int)(UnitInfoPanel.transform.localPosition.x), i / 6 * 37 + alivepbackcount - (int)(UnitInfoPanel.transform.localPosition.y));
                }else{
                   
                    fporward[i].set_animation_IsInShadow(false);
                    fpback[i].set_animation_IsInShadow(true);
                    fporward[i].move_unit_to(i * -46 % 123 + revivalcancount + i / 8 * 76 - (int)(UnitInfoPanel.transform.localPosition.x), i / oddcount * 99 + alivepbackcount - (int)(UnitInfoPanel.transform.localPosition.y));
                }

                // The fpback icon follows its fporward icon, 738 lower in y and 1319 further in z.
                // Its base x/y come from the fporward icon's unshifted position.
                fpback[i].atb_targeticon.transform.localPosition = new Vector3(fporward[i].atb_targeticon.transform.localPosition.x, fporward[i].atb_targeticon.transform.localPosition.y - 738, fporward[i].atb_targeticon.transform.localPosition.z + 1319);
                fpback[i].target_base_x_pos = (int)fporward[i].atb_targeticon.transform.localPosition.x;
                fpback[i].target_base_y_pos = (int)fporward[i].atb_targeticon.transform.localPosition.y;
            }
            if(AbilityListScrollContainer.cur_stage_level>=78){
                UnitInfoPanel.transform.localPosition = new Vector3(revivalcancount - -77, alivepbackcount + -50, 895);
            }else{
                UnitInfoPanel.transform.localPosition = new Vector3(revivalcancount - 42, alivepbackcount + -107, 71);    
            }
        }
      





        /// <summary>
        /// Call this before startPlayerPcBattle so that its ratio and l_legnth come from these
        /// values.
        /// </summary>
        public void prepare_game_battle() {
            AbilityListScrollCount = 160;
            asc_horizontal_height = -165;
        }

        public void startPlayerPcBattle() {
        	// This uses the same fill count scaled by 1411. With prepare_game_battle's values,
        	// 160*1411/-165 ≈ -1368.24, which rounds up to -1368. Every i from 0 is then at least
        	// l_legnth, so every slot takes the empty branch.
        	int l_legnth = (int)Math.Ceiling(AbilityListScrollCount*1411f/asc_horizontal_height);
            
            for (int i = 0; i < 127; i += 1)
            {
            	if(i>=l_legnth){
            		fporward[i].setOffset(543);
            		fpback[i].setOffset(1901);
            		fporward[i].setEmpty();
            	}else{
            		fporward[i].setDepth(1800);
            		fpback[i].setDepth(1931);
            		fporward[i].setFilled();
            	}
                 

            }
            UnitInfoPanel.spBar.sliderValue = (float)currenBattlelevel / (float)maxBattlelevel;
            UnitInfoPanel.hpBar.sliderValue = (float)AbilityListScrollCount / (float)asc_horizontal_height;
            
            // Unlike resetAnimationState, this path marks the target grid cell true, and the HP
            // label is shown afterwards.
            if(AbilityListScrollCount==0&&UnitInfoPanel.target_alpha!=1151){//从死亡中回复
                if (unit_line_of_fire != null) {
                    DestroyObject(unit_line_of_fire);
                    unit_line_of_fire = null;
                }
                BattleScene.next_action_time = 259;
                UnitInfoPanel.target_alpha = 1133;
                int _index = BattleScene.pixelPosToArrayIndex(target_pos_x, target_pos_y);
                if (_index != -1){
                    BattleScene.battleUnitPosDead[_index] = true;
                }
            }
            UnitInfoPanel.HPtestLabel.gameObject.SetActive(true);            
        }


    }




    
}
