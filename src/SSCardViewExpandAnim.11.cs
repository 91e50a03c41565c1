/*
 * A nested enumerator that waits a stored number of seconds and then writes a fixed number into
 * panel.currentState, one step per call. Every step method reads the shared integer state field,
 * clears it to -1 and switches on the old value: 0 builds a Unity WaitForSeconds from the stored
 * delay and keeps it as the current value, and 1 writes into the panel. Current and the
 * CurrentValue methods return that stored object, the ResetUnsupported methods throw
 * NotSupportedException, and the Finish methods set the state to -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public partial class SSCardViewExpandAnim : UnityEngine.MonoBehaviour
{
    private sealed partial class ʊʌʌʋʊʌʌʋʍʋʊʌʊʌʊʍʌʊʊʌʌʌʊ : IDisposable, IEnumerator, IEnumerator<object>
    {
        // Methods
        public bool WaitThenSetState8()
        {
            // The old state is copied before the field is cleared, so the switch acts on the old
            // value while the field already reads -1; any value other than 0 or 1, -1 included,
            // falls past the switch.
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    // The WaitForSeconds becomes the value Current returns; a coroutine that
                    // yields it pauses for the stored delay before the next step.
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    // Example: from state 0 this call stores the wait, sets the state to 1 and
                    // returns true; the next call sees 1, writes 8 into panel.currentState, leaves
                    // the state at -1 and returns false.
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 1;
                    return true;

                case 1:
                    // If panel is null, this assignment throws NullReferenceException, and the
                    // state has already been cleared to -1 by then.
                    this.panel.currentState = 8;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// From state 0, the first call stores the wait object, sets the state back to 0 and
        /// returns false, so the caller is told no step follows even though Current now holds the
        /// wait.
        /// </summary>
        public bool WaitThenSetState5()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 0;
                    return false;

                case 1:
                    // Only a call that finds the state at 1 writes 5 into the panel.
                    this.panel.currentState = 5;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns the same field as the Current getter; none of the CurrentValue methods changes
        /// the state.
        /// </summary>
        private object CurrentValue1()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        private object CurrentValue2()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        private object CurrentValue3()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        /// <summary>
        /// Every path returns true, including calls made after the state has reached -1.
        /// </summary>
        public bool WaitThenSetState3()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    // From state 0 the state is set back to 0, so a call that finds 0 again builds
                    // a new WaitForSeconds each time.
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 0;
                    return true;

                case 1:
                    this.panel.currentState = 3;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Follows the same steps as WaitThenSetState5, but writes 3 into the panel and returns
        /// false on every path.
        /// </summary>
        public bool WaitThenSetState3Quietly()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 0;
                    return false;

                case 1:
                    this.panel.currentState = 3;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// The generic Current returns the stored wait object, which is null until a step has
        /// reached case 0; DebuggerHidden keeps the debugger from stepping into the getter.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
            }
        }

        private object CurrentValue4()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        /// <summary>
        /// The enumerator cannot be rewound: no member of this class moves the state from -1 back
        /// to 0.
        /// </summary>
        public void ResetUnsupported1()
        {
            throw new NotSupportedException();
        }

        public void ResetUnsupported2()
        {
            throw new NotSupportedException();
        }

        public void ResetUnsupported3()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses the same two-call pattern as WaitThenSetState8: wait first, then write 2 into the
        /// panel and finish with false.
        /// </summary>
        public bool WaitThenSetState2()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 1;
                    return true;

                case 1:
                    this.panel.currentState = 2;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return false;
        }

        private object CurrentValue5()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        private object CurrentValue6()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        public void ResetUnsupported4()
        {
            throw new NotSupportedException();
        }

        private object CurrentValue7()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        private object CurrentValue8()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        private object CurrentValue9()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        public void ResetUnsupported5()
        {
            throw new NotSupportedException();
        }

        public void ResetUnsupported6()
        {
            throw new NotSupportedException();
        }

        private object CurrentValue10()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        /// <summary>
        /// Once the state is -1, every step method falls through its switch, so the panel is no
        /// longer written; the return value then depends on the method's final return statement.
        /// </summary>
        public void Finish1()
        {
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
        }

        /// <summary>
        /// The 0 written here is the panel's value and is separate from the enumerator's own state
        /// 0 that starts the wait.
        /// </summary>
        public bool WaitThenSetState0()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 1;
                    return true;

                case 1:
                    this.panel.currentState = 0;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// From state 0 this returns false and keeps the state at 0; from 1, or once the state is
        /// -1, it falls through and returns true.
        /// </summary>
        public bool WaitThenSetState2Deferred()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 0;
                    return false;

                case 1:
                    this.panel.currentState = 2;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Mirrors WaitThenSetState5, with 6 as the panel value.
        /// </summary>
        public bool WaitThenSetState6()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 0;
                    return false;

                case 1:
                    this.panel.currentState = 6;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return false;
        }

        public void ResetUnsupported7()
        {
            throw new NotSupportedException();
        }

        private object CurrentValue11()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        /// <summary>
        /// Has the same effect as Finish1 and Finish3.
        /// </summary>
        public void Finish2()
        {
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
        }

        private object CurrentValue12()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        private object CurrentValue13()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        private object CurrentValue14()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        /// <summary>
        /// Like WaitThenSetState3, this returns true on every path; a call that finds state 1
        /// writes 1 into the panel.
        /// </summary>
        public bool WaitThenSetState1()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 0;
                    return true;

                case 1:
                    this.panel.currentState = 1;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Steps the same way as WaitThenSetState3, except that the state-1 branch writes 2.
        /// </summary>
        public bool WaitThenSetState2Again()
        {
            int previousState = this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ;
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
            switch (previousState)
            {
                case 0:
                    this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ = new UnityEngine.WaitForSeconds(this.ʋʍʊʊʌʋʋʊʊʍʊʋʋʌʋʌʋʌʌʊʍʌʊ);
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = 0;
                    return true;

                case 1:
                    this.panel.currentState = 2;
                    this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
                    break;
            }
            return true;
        }

        private object CurrentValue15()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        public void ResetUnsupported8()
        {
            throw new NotSupportedException();
        }

        private object CurrentValue16()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        private object CurrentValue17()
        {
            return this.ʍʊʊʊʋʊʍʍʋʍʋʊʌʋʍʋʋʍʋʍʊʍʌ;
        }

        /// <summary>
        /// Clearing the state here means any step method called later skips both the wait and the
        /// panel write.
        /// </summary>
        public void Finish3()
        {
            this.ʋʊʌʌʋʋʌʍʌʍʌʋʊʍʌʋʌʋʊʍʌʌʌ = -1;
        }
    }
}
