/*
 * Supports class-based enumerations whose subclasses declare public static instances, found by
 * reflection over the subclass's own public static fields. Equality needs the same concrete type
 * and the same Value. The nested converter writes only the integer Value to JSON and reads it back
 * as the declared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace Solnoro.Framework
{
    /// <summary>
    /// Base class of the enumeration classes: a fixed set of static instances, each with a value and a display name.
    /// </summary>
    [JsonConverter(typeof(EnumerationConverter))]
    public abstract class Enumeration
    {
        protected Enumeration(int value, string displayName)
        {
            Value = value;
            DisplayName = displayName;
        }

        public int Value { get; private set; }

        public string DisplayName { get; private set; }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Instances are collected again on every call, in GetFields order, which reflection does
        /// not promise to be declaration order.
        /// </summary>
        public static IEnumerable<T> GetAll<T>() where T : Enumeration
        {
            return GetAll(typeof(T)).Cast<T>();
        }

        public static T FromValue<T>(int value) where T : Enumeration
        {
            return Find<T>(x => x.Value == value, value.ToString());
        }

        public static T FromDisplayName<T>(string displayName) where T : Enumeration
        {
            return Find<T>(x => x.DisplayName == displayName, displayName);
        }

        /// <summary>
        /// When nothing matches, throws ArgumentException naming the value and type:
        /// FromValue&lt;T&gt;(7) with no instance of value 7 gives "'7' is not a valid T.".
        /// </summary>
        private static T Find<T>(Func<T, bool> match, string description) where T : Enumeration
        {
            var item = GetAll<T>().FirstOrDefault(match);
            if (item == null)
                throw new ArgumentException(string.Format("'{0}' is not a valid {1}.", description, typeof(T).Name));
            return item;
        }

        private static IEnumerable<Enumeration> GetAll(Type type)
        {
            // DeclaredOnly skips fields inherited from a base enumeration class, and OfType drops
            // null fields and fields of other types.
            return type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Select(f => f.GetValue(null)).OfType<Enumeration>();
        }

        public override bool Equals(object obj)
        {
            var other = obj as Enumeration;
            return other != null && other.GetType() == GetType() && other.Value == Value;
        }

        public override int GetHashCode()
        {
            // Hashing only Value agrees with Equals, which also requires equal values.
            return Value.GetHashCode();
        }

        public static bool operator ==(Enumeration left, Enumeration right)
        {
            // Goes to the static object.Equals, which handles null on either side before calling
            // the override.
            return Equals(left, right);
        }

        public static bool operator !=(Enumeration left, Enumeration right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Writes an enumeration as its value and reads it back as the static instance.
        /// </summary>
        private class EnumerationConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return typeof(Enumeration).IsAssignableFrom(objectType);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                    return null;
                var value = Convert.ToInt32(reader.Value);
                // First throws InvalidOperationException when the stored value matches no declared
                // instance.
                return GetAll(objectType).First(x => x.Value == value);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(((Enumeration)value).Value);
            }
        }
    }
}
