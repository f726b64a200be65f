/*
 * Stack of wizard page states that can report the page texts nearest the top.
 */
using System.Runtime.CompilerServices;
using System.Collections;

namespace StackNames
{
    internal class NameStack : Stack
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetTopNames(int maxCount)
        {
            int _limit;

            // An empty stack returns null, not an empty array.
            if (Count == 0)
            {
                return null;
            }
            else if (maxCount > 0 && Count > maxCount)
            {
                // A positive maxCount below Count caps the result, and zero or a negative value
                // means no cap. For example, Count 5 with maxCount 3 gives 3 names.
                _limit = maxCount;
            }
            else
            {
                _limit = Count;
            }

            ArrayList _result = new ArrayList(_limit);

            // Stack enumeration starts at the most recently pushed item, so the newest pages come
            // first. Each item is cast to PageState.
            foreach (WizardSupport.PageState x in this)
            {
                _result.Add(x.GetPageText());
                if (_result.Count >= _limit) { break; }
            }

            string[] _target = null;
            // Count is above zero whenever this is reached, so a non-empty array is returned.
            if (_result.Count > 0)
            {
                _target = new string[_result.Count];
                _result.CopyTo(_target);
            }

            return _target;
        }
    }
}
