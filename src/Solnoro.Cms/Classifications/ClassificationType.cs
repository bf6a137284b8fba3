/*
 * Defines the two classification kinds, Flat with value 1 and Hierarchical with value 2; the
 * private constructor means no other instance can be made.
 */
using Solnoro.Framework;

namespace Solnoro.Cms.Classifications
{
    public class ClassificationType : Enumeration
    {
        public static readonly ClassificationType Flat = new ClassificationType(1, "Flat");
        public static readonly ClassificationType Hierarchical = new ClassificationType(2, "Hierarchical");

        private ClassificationType(int value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
