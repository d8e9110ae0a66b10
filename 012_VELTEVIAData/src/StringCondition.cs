/*
 * Holds an operator and an operand that test a string without regard to case, and supports value
 * equality and a copy-based clone.
 */
using System;

namespace VELTEVIA.Data
{
    public class StringCondition : ICloneable
    {
        private StringOperator stringOperator;
        public StringOperator StringOperator
        {
            get { return stringOperator; }
            set { stringOperator = value; }
        }
        private string operand;
        public string Operand
        {
            get { return operand; }
            set { operand = value; }
        }

        public StringCondition()
        {
        }

        public StringCondition(StringOperator stringOperator, string operand)
        {
            this.StringOperator = stringOperator;
            this.Operand = operand;
        }

        protected StringCondition(StringCondition source)
        {
            this.Operand = source.Operand;
            this.StringOperator = source.StringOperator;
        }

        /// <summary>
        /// A null input never matches. Contains, EndsWith and StartsWith also fail on a null
        /// operand, and Is with a null operand returns false because a non-null input never equals
        /// null. Example: Contains with operand "MARK" matches "Supermarket" because both sides are
        /// lowercased.
        /// </summary>
        public bool Evaluate(string input)
        {
            if (input == null)
                return false;

            switch (this.StringOperator)
            {
                case VELTEVIA.Data.StringOperator.Contains:
                    if (Operand == null)
                        return false;
                    return input.ToLowerInvariant().Contains(Operand.ToLower());
                case VELTEVIA.Data.StringOperator.EndsWith:
                    if (Operand == null)
                        return false;
                    return input.EndsWith(Operand, StringComparison.CurrentCultureIgnoreCase);
                case VELTEVIA.Data.StringOperator.StartsWith:
                    if (Operand == null)
                        return false;
                    return input.StartsWith(Operand, StringComparison.CurrentCultureIgnoreCase);
                case VELTEVIA.Data.StringOperator.Is:
                    return input.Equals(Operand, StringComparison.CurrentCultureIgnoreCase);
                default:
                    // Any operator value other than the four handled ones throws.
                    throw new ArgumentException("Unrecognized argument");
            }
        }


        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // The exact-type test means an instance of a subclass never equals a StringCondition.
            // Operand is compared case-sensitively here, unlike in Evaluate.
            if (obj.GetType().Equals(typeof(StringCondition)) == false)
                return false;
            StringCondition c = (StringCondition)obj;
            return this.StringOperator == c.StringOperator && this.Operand == c.Operand;
        }

        #region ICloneable Members

        /// <summary>
        /// Copies the operator and operand through the protected copy constructor; strings are
        /// immutable, so sharing the operand is enough.
        /// </summary>
        public object Clone()
        {
            StringCondition clone = new StringCondition(this);
            return clone;
        }

        #endregion
    }
}
