using System.Collections.Generic;

namespace Common.Domain.Drawings.Selection
{
    /// <summary>
    /// Selection of one part of a drawing kind; equal when the part is equal.
    /// </summary>
    public abstract class SelectedShape<TPart> : SelectedShape
    {
        protected SelectedShape(TPart part)
        {
            Part = part;
        }

        public TPart Part { get; }

        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && EqualityComparer<TPart>.Default.Equals(Part, ((SelectedShape<TPart>)obj).Part);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<TPart>.Default.GetHashCode(Part);
        }
    }
}
