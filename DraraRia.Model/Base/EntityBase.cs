/*
 * Gives entities value-style equality, hashing and text output, all computed by reflection over
 * every public instance property, Id included. Equals(object) rejects null and differing runtime
 * types and accepts the same reference, then the protected Equals compares property values
 * pairwise. GetHashCode folds the same values, and ToString joins name=value pairs after the type
 * name. Since both equality and hash read current property values, changing a property changes the
 * hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DraraRia.Model.Base
{
    public abstract class EntityBase
    {

        #region Public Properties

        public Guid Id { get; set; }

        #endregion

        #region Private Constants

        private const int PrimeNumberForHashCode1 = 17;
        private const int PrimeNumberForHashCode2 = 251;

        #endregion

        #region Public Methods

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The runtime types must match exactly, so a derived instance never equals a base
            // instance even when the shared property values agree.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((EntityBase)obj);
        }

        public override int GetHashCode()
        {
            int hashCode = PrimeNumberForHashCode1;
            foreach (PropertyInfo propertyInfo in GetProperties())
            {
                var value = GetPropertyValue(propertyInfo, this);
                if (value != null)
                {
                    // This works out to hashCode = 252 * hashCode + value hash; starting from 17,
                    // one value hashing to 1 gives 4285. Null values are skipped, so they add
                    // nothing to the hash.
                    hashCode += PrimeNumberForHashCode2 * hashCode + value.GetHashCode();
                }
            }

            return hashCode;
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            AppendToStringHeader(buffer);
            AppendPropertyValuePairs(buffer);
            return buffer.ToString();
        }

        #endregion

        #region Protected Methods

        protected bool Equals(EntityBase other)
        {
            foreach (PropertyInfo propertyInfo in GetProperties())
            {
                var entity1Value = GetPropertyValue(propertyInfo, this);
                var entity2Value = GetPropertyValue(propertyInfo, other);

                // The static object.Equals treats two nulls as equal and a single null as unequal.
                if (!Equals(entity1Value, entity2Value))
                {
                    return false;
                }
            }

            return true;
        }

        internal object MemberwiseCloneInternal()
        {
            // MemberwiseClone is shallow, so reference-typed properties end up shared between the
            // copy and the original.
            return MemberwiseClone();
        }

        #endregion

        #region Private Methods

        private void AppendPropertyValuePairs(StringBuilder buffer)
        {
            buffer.Append(JoinPropertyValuePairs());
        }

        private void AppendToStringHeader(StringBuilder buffer)
        {
            buffer.Append(GetType().Name);
            buffer.Append(": ");
        }

        private string FormatToStringPropertyValuePair(PropertyInfo propertyInfo)
        {
            // A null property value formats as nothing after the equals sign.
            return string.Format("{0}={1}", propertyInfo.Name, GetPropertyValue(propertyInfo, this));
        }

        private IEnumerable<PropertyInfo> GetProperties()
        {
            return GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
        }

        private object GetPropertyValue(PropertyInfo propertyInfo, EntityBase entity)
        {
            return propertyInfo.GetValue(entity, null);
        }

        private string JoinPropertyValuePairs()
        {
            return string.Join(", ", GetProperties().Select(FormatToStringPropertyValuePair));
        }

        #endregion
    }
}
