/*
 * Null-tolerant helpers for model sections: CopyOrNull copies a section or passes null through,
 * and IsEqual treats two nulls as equal, one null as different, and otherwise defers to UIEquals.
 */
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models {
    public static class ModelUtil {

        public static T CopyOrNull<T>(T source) where T : class, IModelCopyable<T> {
            return source == null ? null : source.Copy();
        }

        public static bool IsEqual<T>(T obj1, T obj2) where T : class, IModelUIEquatable<T> {

            if (obj1 == null && obj2 == null) {
                return true;
            }
            if (obj1 != null && obj2 != null) {
                return obj1.UIEquals(obj2);
            }
            return false;
        }
    }
}
