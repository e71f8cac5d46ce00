/*
 * Four phone-number slots that start empty, reached by a 1-based index or as Number1 to Number4.
 * Numbers beyond the fourth passed to the constructor are dropped. Equality and hashing compare
 * the raw slot texts, while ContainsPhoneNumber compares cleaned digits.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AgentClient.Core.Common
{
    [Serializable]
    public class PhoneNumbers
    {
        private const int NumberCount = 4;
        private string[] numbers;

        public PhoneNumbers()
        {
            InitNumbers();
        }

        /// <summary>
        /// Fills slots in order, and fewer than four numbers leave the rest empty. Elements are
        /// stored as given, so a null element leaves that slot null.
        /// </summary>
        public PhoneNumbers(IEnumerable<string> numbers)
        {
            InitNumbers();

            int index = 0;
            foreach (string s in numbers)
            {
                if (index >= NumberCount)
                {
                    break;
                }
                this.numbers[index] = s;
                index++;
            }
        }

        private void InitNumbers()
        {
            numbers = new string[NumberCount];
            for (int i = 0; i < NumberCount; i++)
                numbers[i] = string.Empty;
        }

        /// <summary>
        /// Both sides are cleaned first, so "+1 23" matches a slot holding "00123". The argument
        /// and every slot must not be null, since cleaning calls Replace on them. An argument with
        /// no digits cleans to "", which matches any empty slot.
        /// </summary>
        internal bool ContainsPhoneNumber(string phoneNumber)
        {
            string cleanNumberToCheck = PhoneNumber.CleanPhoneNumber(phoneNumber);
            if (cleanNumberToCheck == null)
                return false;

            foreach (string number in numbers)
            {
                if (PhoneNumber.CleanPhoneNumber(number) == cleanNumberToCheck)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 1-based: index 1 is the first slot, and 0 or 5 throws IndexOutOfRangeException.
        /// </summary>
        public string this[int index]
        {
            get { return numbers[index-1]; }
            set { numbers[index-1] = value; }
        }

        [Annotations.UsedImplicitly]
        public string Number1
        {
            get { return numbers[0]; }
            set { numbers[0] = value; }
        }

        [Annotations.UsedImplicitly]
        public string Number2
        {
            get { return numbers[1]; }
            set { numbers[1] = value; }
        }

        [Annotations.UsedImplicitly]
        public string Number3
        {
            get { return numbers[2]; }
            set { numbers[2] = value; }
        }

        [Annotations.UsedImplicitly]
        public string Number4
        {
            get { return numbers[3]; }
            set { numbers[3] = value; }
        }

        /// <summary>
        /// Joins the non-empty slots with ", ", so slots "1", "", "3", "" give "1, 3". A null slot
        /// throws on Length.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (string number in numbers)
            {
                if (number.Length > 0)
                    builder.Append(builder.Length > 0 ? ", " + number : number);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Folds the slot hashes in order, starting at 17 with multiplier 31, so swapping two
        /// numbers changes the hash. A null slot adds 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (numbers == null) return 0;
            int hash = 17;
            foreach (string number in numbers)
                hash = unchecked(hash * 31 + (number != null ? number.GetHashCode() : 0));
            return hash;
        }

        /// <summary>
        /// Compares slot by slot with ordinal string equality; both instances always have four
        /// slots. Subclasses are accepted through the as cast.
        /// </summary>
        public override bool Equals(object obj)
        {
            PhoneNumbers objNumbers = obj as PhoneNumbers;
            if (objNumbers == null) return false;
            if (ReferenceEquals(this, objNumbers)) return true;

            for (int i =numbers.GetLowerBound(0);i<=numbers.GetUpperBound(0);i++)
            {
                if (numbers[i] != objNumbers.numbers[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the backing array itself, typed as IEnumerable, not a copy.
        /// </summary>
        public IEnumerable<string> Numbers
        {
            get { return numbers; }
        }

        /// <summary>
        /// True when every slot is null or empty.
        /// </summary>
        internal bool IsEmpty
        {
            get
            {
                foreach (string number in numbers)
                {
                    if (!string.IsNullOrEmpty(number))
                        return false;
                }
                return true;
            }
        }
    }
}
