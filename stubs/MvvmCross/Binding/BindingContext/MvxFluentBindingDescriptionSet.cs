// Stand-in for MvvmCross: collects fluent binding descriptions and applies them to the owner's binding context.
using System.Collections.Generic;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
        where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<IMvxFluentBindingDescription> _descriptions = new List<IMvxFluentBindingDescription>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public TOwningTarget Owner => _owner;

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(childTarget);
            _descriptions.Add(description);
            return description;
        }

        public virtual void Apply()
        {
            IMvxBindingContext context = _owner.BindingContext;
            foreach (IMvxFluentBindingDescription description in _descriptions)
            {
                IMvxUpdateableBinding binding = description.CreateBinding();
                if (binding != null)
                {
                    context.RegisterBinding(description.Target, binding);
                }
            }

            _descriptions.Clear();
        }
    }
}
