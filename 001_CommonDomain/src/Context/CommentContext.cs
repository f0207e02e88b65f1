/*
 * Holds a comment string with change notification and is exported as a multi-instance
 * ICommentContext.
 */
using Core.Container.Attributes;

namespace Common.Domain.Context
{
    [Export(InstanceKind.MultiInstance, typeof(ICommentContext))]
    public class CommentContext : Context<string>, ICommentContext
    {
        public CommentContext(string value) : base(value)
        {
        }
    }
}
