/*
 * Supplies the IConfigHelper implementations that read, write and type one configured slot of an
 * entity. Helpers turns a member-access lambda into a MemberConfigHelper over a field or property.
 * CustomMapHelper instead reads and writes through assigned delegates and is named after its key
 * rather than a member.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

// ReSharper disable once CheckNamespace
namespace Common.Cbor.ModelConfiguration
{
    internal static class Helpers
    {

        public static IConfigHelper GetMemberExpression<TEntity, TProp>
                    (Expression<Func<TEntity, TProp>> propertyInfoLambda)
                {
                    // Conversions such as x => (object)x.Id arrive as a UnaryExpression around the
                    // member access and are unwrapped here.
                    if (propertyInfoLambda.Body is UnaryExpression unaryExpression
                             && unaryExpression.Operand is MemberExpression memberExpression1)
                                 return new MemberConfigHelper(memberExpression1.Member);
                    if (propertyInfoLambda.Body is MemberExpression memberExpression2)
                        return new MemberConfigHelper(memberExpression2.Member);
                    // Anything other than a plain or converted member access, such as a method
                    // call, is rejected.
                    throw new ArgumentException();
                }
    }

    internal class CustomMapHelper<TEntity, TKey, TValue> : IConfigHelper
    {
        public CustomMapHelper(TKey key)
        {
            // The key's ToString becomes the name, so a key of 5 is named 5.
            Name = key.ToString();
        }

        public object GetValue(object target)
        {
            return GetValueHelper((TEntity) target);
        }

        public Type GetMemberInfoType()
        {
            return typeof(TValue);
        }

        public override string ToString()
        {
            return "CustomMap";
        }

        public string Name { get; }
        public Action<TEntity, TValue> SetValueHelper { get; set; }
        public Func<TEntity, TValue> GetValueHelper { get; set; }

        /// <summary>
        /// Both delegates must be assigned before use. The casts throw on a target or value of
        /// another type, and a null value throws when TValue is a value type.
        /// </summary>
        public void SetValue(object target, object variable)
        {
            SetValueHelper((TEntity)target, (TValue)variable);
        }
    }

    internal class MemberConfigHelper : IConfigHelper
    {
        public readonly MemberInfo MemberInfo;

        public MemberConfigHelper(MemberInfo memberInfo)
        {
            MemberInfo = memberInfo;
        }
        public string Name => MemberInfo.Name;

        public object GetValue(object target)
        {
            return MemberInfo switch
            {
                FieldInfo fieldInfo => fieldInfo.GetValue(target),
                PropertyInfo info => info.GetValue(target),
                _ => throw new Exception(
                    $"Didn't expect {MemberInfo.Name} on {MemberInfo.DeclaringType?.Name ?? "unknown"} - it's not a field or property?")
            };
        }

        /// <summary>
        /// Returns the declared type, not the runtime type of a stored value;
        /// MemberCborConfiguration takes DefaultValue from it.
        /// </summary>
        public Type GetMemberInfoType()
        {
            return MemberInfo switch
            {
                FieldInfo fieldInfo => fieldInfo.FieldType,
                PropertyInfo info => info.PropertyType,
                _ => throw new Exception(
                    $"Didn't expect {MemberInfo.Name} on {MemberInfo.DeclaringType?.Name ?? "unknown"} - it's not a field or property?")
            };
        }

        public void SetValue(object target, object variable)
        {
            // ignore null - value types were setting values on default to defaults
            if (variable == null) return;
            // Only fields and properties are written; any other member kind throws
            // NotImplementedException.
            switch (MemberInfo)
            {
                case PropertyInfo info:
                    info.SetValue(target, variable);
                    break;
                case FieldInfo fieldInfo:
                    fieldInfo.SetValue(target, variable);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        public override string ToString()
        {
            return $"{Name}";
        }
    }
}
