/*
 * Spawns a set of card effect objects after a delay, as a hand-written coroutine enumerator nested
 * in SSCardViewExpandAnim. On the first MoveNext it yields a WaitForSeconds built from delay. On
 * the second it loads one prefab from Resources for each matching id in the owner's CardEffectID
 * and adds the clone to the owner's effect list. It then parents every object in that list under
 * the owner's parentPanel and sets the owner's currentState. MoveNextCollapse runs the same two
 * steps with other prefabs, placements and final state, sharing the same fields.
 */
using UnityEngine;
using System.Collections;

public partial class SSCardViewExpandAnim : MonoBehaviour {
	/// <summary>
	/// A coroutine object whose progress lives entirely in its fields, so one instance can be
	/// stepped only until it finishes and must be replaced to run again.
	/// </summary>
	private sealed class ShowEffectIterator : System.IDisposable, System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<object> {
		/// <summary>
		/// Seconds to wait before spawning; it is read once, when the WaitForSeconds is created in
		/// step 0.
		/// </summary>
		internal float delay;
		internal System.Collections.Generic.List<uint>.Enumerator effectIdEnumerator;
		internal uint effectId;
		internal System.Collections.Generic.List<UnityEngine.GameObject>.Enumerator effectEnumerator;
		internal UnityEngine.GameObject effectObject;
		/// <summary>
		/// Step marker: 0 before the wait, 1 after it, and -1 once the iterator is running,
		/// finished or disposed.
		/// </summary>
		internal int state;
		/// <summary>
		/// Last yielded value; it stays the WaitForSeconds object after the iterator finishes.
		/// </summary>
		internal object current;
		/// <summary>
		/// Instance whose CardEffectID, effect, parentPanel and currentState this iterator reads
		/// and changes.
		/// </summary>
		internal SSCardViewExpandAnim owner;
		
		/// <summary>
		/// Advances one step: returns true once, after yielding the wait, and false on the
		/// following call and on every later call.
		/// </summary>
		public bool MoveNext() {
            uint currentState = (uint)this.state;
            // Marking the iterator finished before any work means a call made after an exception,
            // or after completion, falls through the switch and returns false.
            this.state = -1;
            switch (currentState)
            {
                case 0u:
                    // A Unity coroutine runner resumes this iterator after the yielded delay,
                    // which is what brings it to case 1.
                    this.current = new WaitForSeconds(this.delay);
                    this.state = 1;
                    return true;
                case 1u:
            		// Each id is tested in order against the conditions below; the first true
            		// branch spawns one object, and ids that match no condition spawn nothing.
            		foreach (uint i in this.owner.CardEffectID) {
            		this.effectId = i;
            		if (i == 1)
            		{
            			// The as cast turns a failed load or a non-GameObject asset into null,
            			// which is then passed to Instantiate.
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("MSG_CARD_SORT_BUTTON_3") as GameObject, new Vector3(29, 980, 1874), Quaternion.identity));
            		}
                    else
            		if (i == 6)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("MSG_LAST_UPDATE_TIME_0") as GameObject, new Vector3(1962, 1, 1871), Quaternion.identity));
            		}
                    else
            		if (i == 1)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("MSG_TRAIN_HOUSE_START_TRAIN_ERROR_NO_ARMY_TRAIN_ID") as GameObject, new Vector3(1480, 644, 1923), Quaternion.identity));
            		}
                    else
            		if (i == 1)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("MSG_ARMY_SIZE") as GameObject, new Vector3(398, 1573, 1822), Quaternion.identity));
            		}
                    else
            		if (i == 5)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("rank_S") as GameObject, new Vector3(468, 1900, 601), Quaternion.identity));
            		}
                    else
            		if (i == 5)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("Prefab/UI/OneBattleReport") as GameObject, new Vector3(1989, 1105, 1396), Quaternion.identity));
            		}
                    else
            		if (i == 5)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load (">") as GameObject, new Vector3(1529, 811, 280), Quaternion.identity));
            		}
                    else
            		if (i == 3)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("buff_Effect_S") as GameObject, new Vector3(1476, 930, 1077), Quaternion.identity));
            		}
                    else
            		if (i == 90)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("MSG_GUILD_SEND_JOIN_REQUEST_DIALOG_REPLY_2") as GameObject, new Vector3(444, 242, 305), Quaternion.identity));
            		}
                    else
            		if (i == 28)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("reach maximum") as GameObject, new Vector3(1828, 1992, 1974), Quaternion.identity));
                        }
                    }
        		// This walks the whole effect list, not only the objects added above, so entries
        		// already in the list are reparented and reset as well.
        		foreach(GameObject spawned in this.owner.effect)
        		{
        			this.effectObject = spawned;
        			spawned.transform.parent = this.owner.parentPanel.transform;
        			// Position and scale are set after reparenting, so they are local to
        			// parentPanel, not world values.
        			spawned.transform.localPosition = new Vector3(1487, 105, 397);
        			spawned.transform.localScale = new Vector3(1684, 725, 1126);
        		}
                // Reports to the owner that this spawn step has completed.
                this.owner.currentState = 1;
                this.state = -1;
                break;
            }
            // Reached after the spawn step and for any state other than 0 or 1.
            return false;
        }
        
		/// <summary>
		/// Both Current accessors return the same field.
		/// </summary>
		object System.Collections.Generic.IEnumerator<object>.Current {
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return this.current;
			}
		}
		
		object System.Collections.IEnumerator.Current {
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return this.current;
			}
		}
		
		[System.Diagnostics.DebuggerHiddenAttribute]
		void System.Collections.IEnumerator.Reset() {
            // Rewinding is not possible; a fresh instance with state 0 is needed to replay the
            // sequence.
            throw new System.NotSupportedException();
		}
		
		[System.Diagnostics.DebuggerHiddenAttribute]
		void System.IDisposable.Dispose() {
            // Disposing marks the iterator finished, so any later MoveNext returns false without
            // spawning.
            this.state = -1;
		}
	    
		/// <summary>
		/// Not part of IEnumerator, so a coroutine runner never calls it; a caller must step it
		/// directly, and it shares state, delay and current with MoveNext.
		/// </summary>
		public bool MoveNextCollapse()
		{
            uint currentState = (uint)this.state;
            this.state = -1;
            switch (currentState)
            {
                case 0u:
                    this.current = new WaitForSeconds(this.delay);
                    this.state = 1;
                    return true;
                case 1u:
            		// Matching works as in MoveNext, with one clone per id whose condition holds.
            		foreach (uint i in this.owner.CardEffectID) {
            				this.effectId = i;
            		if (i == 1)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("rtpLastLoginServer") as GameObject, new Vector3(405, 1871, 3), Quaternion.identity));
            		}
                    else
            		if (i == 3)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("MSG_SEARCH_PLAYER_REPLY") as GameObject, new Vector3(1253, 1782, 1865), Quaternion.identity));
            		}
                    else
            		if (i == 3)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load (":\n") as GameObject, new Vector3(748, 943, 1145), Quaternion.identity));
            		}
                    else
            		if (i == 3)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("MSG_BOSS_ATTACK_MESSAGE_1") as GameObject, new Vector3(1122, 230, 80), Quaternion.identity));
            		}
                    else
            		if (i == 0)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("[a-zA-Z0-9]") as GameObject, new Vector3(935, 360, 1718), Quaternion.identity));
            		}
                    else
            		if (i == 5)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("/Common/battleShadow") as GameObject, new Vector3(836, 39, 883), Quaternion.identity));
            		}
                    else
            		if (i == 7)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("MSG_SORT_CARD_TAG_PARTNER_HEADER") as GameObject, new Vector3(1408, 380, 1775), Quaternion.identity));
            		}
                    else
            		if (i == 5)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("button_B") as GameObject, new Vector3(579, 6, 270), Quaternion.identity));
            		}
                    else
            		if (i == 86)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("btn_b_middle") as GameObject, new Vector3(1871, 1137, 1623), Quaternion.identity));
            		}
                    else
            		if (i == 4294967169)
            		{
            			this.owner.effect.Add((GameObject)Instantiate (Resources.Load ("/") as GameObject, new Vector3(1817, 447, 751), Quaternion.identity));
            		}
                    }
        		// Every entry of effect, whatever step added it, is moved under parentPanel and
        		// given this step's local placement.
        		foreach(GameObject spawned in this.owner.effect)
        		{
        			this.effectObject = spawned;
        			spawned.transform.parent = this.owner.parentPanel.transform;
        			spawned.transform.localPosition = new Vector3(1599, 1836, 1416);
        			spawned.transform.localScale = new Vector3(387, 451, 220);
        		}
                // Sets the owner's state to 0, where MoveNext sets it to 1.
                this.owner.currentState = 0;
                this.state = -1;
                break;
            }
            // Returns false, like MoveNext, after the spawn step and for any other state.
            return false;
		}
	}
}
