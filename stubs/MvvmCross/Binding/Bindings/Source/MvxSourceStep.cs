// Stand-in for MvvmCross: one step (property, field or indexer) of a source path.
using System;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Source
{
    public sealed class MvxSourceStep
    {
        private readonly MemberInfo _member;
        private readonly object[] _indexes;

        public MvxSourceStep(MemberInfo member, object[] indexes = null)
        {
            _member = member;
            _indexes = indexes;
        }

        /// <summary>The name PropertyChanged reports for this step.</summary>
        public string PropertyName => _indexes != null ? "Item[]" : _member.Name;

        public bool IsIndexer => _indexes != null;

        public object GetValue(object source)
        {
            if (Nullable.GetUnderlyingType(_member.DeclaringType) != null)
            {
                return _member.Name == nameof(Nullable<int>.HasValue) ? (object)true : source;
            }

            return _member is PropertyInfo property ? property.GetValue(source, _indexes) : ((FieldInfo)_member).GetValue(source);
        }

        public void SetValue(object source, object value)
        {
            if (_member is PropertyInfo property)
            {
                property.SetValue(source, MvxValueCoercion.MakeSafe(value, property.PropertyType), _indexes);
                return;
            }

            FieldInfo field = (FieldInfo)_member;
            field.SetValue(source, MvxValueCoercion.MakeSafe(value, field.FieldType));
        }

        public Type ValueType => _member is PropertyInfo property ? property.PropertyType : ((FieldInfo)_member).FieldType;
    }
}
