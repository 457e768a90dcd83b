/*
 * Creates simulation components by reflection from a type name and an assembly name. On first use
 * it loads the assembly and caches its Component and SubComponent classes by full name in static
 * dictionaries that every factory instance shares. Subcomponents are looked up in that cache under
 * the parent component's namespace.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BravoMex.Simulation.Core
{
	public class ComponentFactory
	{
		public static Dictionary<string, Type> componentsFromLoadedLibraries = new Dictionary<string, Type>();
		public static Dictionary<string, Type> subComponentsFromLoadedLibraries = new Dictionary<string, Type>();

		public Component CreateComponent(string name, string type, string dll, SimulationInfo info)
		{
			// The key joins the assembly name and the type name, so "Lib" and "Pump" give
			// "Lib.Pump", and the class's full name must match it exactly.
			string namespac = dll + "." + type;
			Type t;

			if(!componentsFromLoadedLibraries.TryGetValue(namespac, out t))
			{
				// An assembly that is already loaded under exactly the requested name is rejected
				// instead of being scanned.
				foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if(assembly.FullName == dll)
					{
						throw new SimulationFrameworkException("Assembly " + assembly.FullName + " is assembly of Component " + type + ". This is not allowed.");
					}
				}

				foreach(Type i_type in Assembly.Load(dll).GetTypes())
				{
					if(i_type.IsClass)
					{
						if(i_type.IsSubclassOf(typeof(Component)))
						{
							componentsFromLoadedLibraries.Add(i_type.FullName, i_type);
						}
						if(i_type.IsSubclassOf(typeof(SubComponent)))
						{
							subComponentsFromLoadedLibraries.Add(i_type.FullName, i_type);
						}
					}
				}

				if(!componentsFromLoadedLibraries.TryGetValue(namespac, out t))
				{
					throw new SimulationFrameworkException("Cannot find type " + namespac + " in the specified dll (fullname of the type has to be identical to type name).");
				}
			}

			return (Component)t.GetConstructor(new Type[] {typeof(string), typeof(SimulationInfo)}).Invoke(new object[] {name, info});
		}

		public SubComponent CreateSubComponent(Component parent, string name, string type)
		{
			string namespac = parent.GetType().Namespace + "." + type;
			Type t;

			if(!subComponentsFromLoadedLibraries.TryGetValue(namespac, out t))
			{
				throw new SimulationFrameworkException("Cannot find type" + namespac + " in the specified dll (fullname of the type has to be identical to type name).");
			}

			// Subcomponent types need a public constructor that takes the parent component and a
			// name.
			return (SubComponent)t.GetConstructor(new Type[] {typeof(Component), typeof(string)}).Invoke(new object[] {parent, name});
		}
	}
}
