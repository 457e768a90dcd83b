/*
 * Compares an expected and an actual object graph with NUnit assertions and stops at the first
 * difference, with a message that names the member path. DeepCompare dispatches on the runtime
 * type of the expected value. Known entities, tariff lists and registered custom types are walked
 * by CompareAllMembers, which calls DeepCompare again for each public property and field.
 * DateTime, value types, arrays and registered system types are checked with Assert.AreEqual.
 * Values outside these groups fail an assertion, so the two lists filled in the constructor decide
 * which types the comparer accepts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using BravoMex.Infrastructure.Common.ImportPanFiles;
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests {
    public class DbObjectComparer {
        /// <summary>
        /// These reference types are compared directly with Assert.AreEqual. A non-array, non-value
        /// type missing from this list fails AssertTypeComparableWith_AreEqual.
        /// </summary>
        public List<Type> ComplexSystemTypesWeCanCompareWith_AreEqual { get; }
        /// <summary>
        /// These non-entity types are walked member by member when they reach the default branch of
        /// DeepCompare.
        /// </summary>
        public List<Type> ComplexCustomTypesWeCanCompareMemberwise { get; }

        public DbObjectComparer() {
            ComplexSystemTypesWeCanCompareWith_AreEqual = new List<Type>();
            ComplexCustomTypesWeCanCompareMemberwise = new List<Type>();

            ComplexSystemTypesWeCanCompareWith_AreEqual.Add(typeof(Guid));
            ComplexSystemTypesWeCanCompareWith_AreEqual.Add(typeof(Version));
            ComplexSystemTypesWeCanCompareWith_AreEqual.Add(typeof(string));

            // these types contain general non-domain-specific (except for the naming /) data
            ComplexCustomTypesWeCanCompareMemberwise.Add(typeof(ChangelogEntry));
            ComplexCustomTypesWeCanCompareMemberwise.Add(typeof(DatabaseVersion));
            ComplexCustomTypesWeCanCompareMemberwise.Add(typeof(PublishMetadata));

            ComplexCustomTypesWeCanCompareMemberwise.Add(typeof(PanFile));
        }

        /// <summary>
        /// The root value name is the type name and the path starts empty. A Name mismatch inside a
        /// tariff's Company therefore reports "Name NOT equal (Tariff.Company)".
        /// </summary>
        public void DeepCompare<T>(T expected, T actual) where T : class =>
            DeepCompare(expected, actual, typeof(T).Name, "");

        private void DeepCompare(object expected, object actual, string valueName, string hierarchy) {
            // Two nulls count as equal, which is how members cleared by CloneAndApplyFlags pass
            // when the query also left them unloaded. A single null fails the matching assertion
            // below.
            if (expected == null && actual == null)
                return;

            Assert.IsNotNull(expected, BuildAssertionMessage(valueName + " (expected) is null", hierarchy));
            Assert.IsNotNull(actual, BuildAssertionMessage(valueName + " (actual) is null", hierarchy));

            var expectedType = expected.GetType();
            var actualType = actual.GetType();
            // The runtime types must match exactly, so the casts of actual further down always get
            // the same type as expected.
            Assert.AreEqual(
                expectedType, actualType,
                BuildAssertionMessage("DataTypes of " + valueName + "-objects differ", hierarchy));

            var valueType = expectedType;

            // A Nullable type is unwrapped so the underlying type is what gets checked against the
            // registries.
            if (Castle.DynamicProxy.Internal.TypeUtil.IsNullableType(valueType))
                valueType = Nullable.GetUnderlyingType(valueType);

            switch (expected) {
            // A value whose runtime type is exactly DbEntryMinimal is compared directly. A derived
            // entity must be one of the listed types, or an ArgumentOutOfRangeException naming the
            // path is thrown.
            case DbEntryMinimal asDbEntryMinimal:
                if (valueType == typeof(DbEntryMinimal))
                    CompareAllMembers(asDbEntryMinimal, (DbEntryMinimal)actual, valueName, hierarchy);
                else
                    switch (asDbEntryMinimal) {
                    case ProductsBattery asProductsBattery:
                        CompareAllMembers(
                            asProductsBattery, (ProductsBattery)actual, valueName, hierarchy);
                        break;
                    case ProductsBatteryInverterOffgrid asProductsBatteryInverterOffgrid:
                        CompareAllMembers(
                            asProductsBatteryInverterOffgrid, (ProductsBatteryInverterOffgrid)actual,
                            valueName, hierarchy);
                        break;
                    case ProductsBatterySystemOngrid asProductsBatterySystemOngrid:
                        CompareAllMembers(
                            asProductsBatterySystemOngrid, (ProductsBatterySystemOngrid)actual,
                            valueName, hierarchy);
                        break;
                    case ProductsGenerator asProductsGenerator:
                        CompareAllMembers(
                            asProductsGenerator, (ProductsGenerator)actual, valueName, hierarchy);
                        break;
                    case ProductsCarAndStation asProductsCarAndStation:
                        CompareAllMembers(
                            asProductsCarAndStation, (ProductsCarAndStation)actual, valueName,
                            hierarchy);
                        break;
                    case ProductsPVInverter asProductsPVInverter:
                        CompareAllMembers(
                            asProductsPVInverter, (ProductsPVInverter)actual, valueName, hierarchy);
                        break;
                    case ProductsPVModule asProductsPVModule:
                        CompareAllMembers(
                            asProductsPVModule, (ProductsPVModule)actual, valueName, hierarchy);
                        break;
                    case ProductsPowerOptimizer asProductsPowerOptimizer:
                        CompareAllMembers(
                            asProductsPowerOptimizer, (ProductsPowerOptimizer)actual, valueName,
                            hierarchy);
                        break;
                    case Tariff asTariff:
                        CompareAllMembers(asTariff, (Tariff)actual, valueName, hierarchy);
                        break;
                    case Company asCompany:
                        CompareAllMembers(asCompany, (Company)actual, valueName, hierarchy);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(
                            $"valueType {valueType} not supported ({hierarchy})");
                    }

                break;

            // The count is asserted before indexing, so the loop stays inside both lists. Both
            // lists are sorted by Id, so storage order does not matter: expected Ids 3, 1 and
            // actual Ids 1, 3 both become 1, 3 and pair up. Every element reuses the list's value
            // name in its path.
            case List<TariffConcept> asTariffConcepts:
                var actualConcepts = (List<TariffConcept>)actual;
                // check count
                Assert.AreEqual(
                    asTariffConcepts.Count, actualConcepts.Count,
                    BuildAssertionMessage("Count of tariffConcepts differ", hierarchy));

                // fix order
                asTariffConcepts = asTariffConcepts.OrderBy(tc => tc.Id).ToList();
                actualConcepts = actualConcepts.OrderBy(tc => tc.Id).ToList();

                for (var index = 0; index < asTariffConcepts.Count; index++)
                    CompareAllMembers(
                        asTariffConcepts[index], actualConcepts[index], valueName, hierarchy);

                break;

            // Range values use the same count-then-sort-by-Id pairing as tariff concepts.
            case List<TariffRangeValue> asRangeValues:
                var actualRangeValues = (List<TariffRangeValue>)actual;
                // check count
                Assert.AreEqual(
                    asRangeValues.Count, actualRangeValues.Count,
                    BuildAssertionMessage("Count of rangeValues differ", hierarchy));

                // fix order
                asRangeValues = asRangeValues.OrderBy(tc => tc.Id).ToList();
                actualRangeValues = actualRangeValues.OrderBy(tc => tc.Id).ToList();

                for (var index = 0; index < asRangeValues.Count; index++)
                    CompareAllMembers(
                        asRangeValues[index], actualRangeValues[index], valueName, hierarchy);

                break;

            case Country asCountry:
                CompareAllMembers(asCountry, (Country)actual, valueName, hierarchy);
                break;

            default:
            {
                // DateTime values must be exactly equal, with no tolerance.
                if (valueType == typeof(DateTime)) {
                    CompareDateTime((DateTime)expected, (DateTime)actual, valueName, hierarchy);
                    return;
                }

                if (ComplexCustomTypesWeCanCompareMemberwise.Contains(valueType)) {
                    CompareAllMembers(expected, actual, valueName, hierarchy);
                    return;
                }

                // Any other collection reaching this point has no element handling here, so it
                // fails the assertion. byte[] is let through to Assert.AreEqual.
                Assert.IsFalse(
                    expected is ICollection && !(expected is byte[]),
                    BuildAssertionMessage(
                        $"{valueName}, Missing supported of collection type {valueType}",
                        hierarchy));

                // Before the plain equality check, the value must be a value type, an array or a
                // registered system type.
                AssertTypeComparableWith_AreEqual(valueType, hierarchy);

                Assert.AreEqual(expected, actual, BuildAssertionMessage(valueName + " NOT equal", hierarchy));
                break;
            }
            }
        }

        private void AssertTypeComparableWith_AreEqual(Type type, string hierarchy) {
            // IsValueType already covers primitives and enums. Arrays pass because NUnit's
            // Assert.AreEqual compares arrays element by element.
            if (type.IsPrimitive || type.IsEnum || type.IsValueType || type.IsArray)
                return;

            Assert.Contains(
                type, ComplexSystemTypesWeCanCompareWith_AreEqual,
                BuildAssertionMessage($"Missing comparison implementation for type {type}", hierarchy));
        }

        /// <summary>
        /// Compares every public property and public field of the actual runtime type, recursing
        /// through DeepCompare. Both types were asserted equal, so the same PropertyInfo or
        /// FieldInfo can read both objects.
        /// </summary>
        private void CompareAllMembers<T>(T expected, T actual, string objectName, string hierarchy)
            where T : class {
            var actualType = actual.GetType();
            // A dot is added only after a non-empty path, so the root gives "Tariff" and a child
            // gives "Tariff.Company".
            hierarchy += string.IsNullOrEmpty(hierarchy) ? "" : ".";
            hierarchy += objectName;

            foreach (var propertyInfo in actualType.GetProperties()) {
                var ex = propertyInfo.GetValue(expected);
                var ac = propertyInfo.GetValue(actual);
                DeepCompare(ex, ac, propertyInfo.Name, hierarchy);
            }

            foreach (var fieldInfo in actualType.GetFields()) {
                var ex = fieldInfo.GetValue(expected);
                var ac = fieldInfo.GetValue(actual);
                DeepCompare(ex, ac, fieldInfo.Name, hierarchy);
            }
        }

        private static void CompareDateTime(DateTime expected, DateTime actual, string valueName, string hierarchy) =>
            Assert.AreEqual(
                expected, actual,
                BuildAssertionMessage(valueName + " NOT equal", hierarchy));

        /// <summary>
        /// The path is appended in parentheses only when there is one, so a failure on the root
        /// value shows just the message.
        /// </summary>
        private static string BuildAssertionMessage(string msg, string hierarchy) {
            if (!string.IsNullOrEmpty(hierarchy))
                return msg + $" ({hierarchy})";
            return msg;
        }

    }
}
