// Replacement for the NVelocity template engine (NVelocity.App.VelocityEngine, its resource
// loaders, Commons.Collections.ExtendedProperties, NVelocity.Runtime.RuntimeConstants) as the
// simulation wrapper (013) configures it: a file loader rooted at a folder, or a loader class
// named in the properties that reads templates from an assembly's embedded resources.
// Own code, called members only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Commons.Collections;
using NVelocity.Runtime;
using NVelocity.Runtime.Resource.Loader;

namespace Commons.Collections
{
    /// <summary>Engine settings: a key may hold several values (AddProperty appends).</summary>
    public class ExtendedProperties
    {
        private readonly Dictionary<string, List<object>> values = new Dictionary<string, List<object>>();

        public void AddProperty(string key, object value)
        {
            if (!values.TryGetValue(key, out List<object> list))
                values[key] = list = new List<object>();
            list.Add(value);
        }

        public string GetString(string key, string defaultValue = null) =>
            values.TryGetValue(key, out List<object> list) && list.Count > 0 ? list[0]?.ToString() : defaultValue;

        public IList<string> GetStringArray(string key)
        {
            var result = new List<string>();
            if (values.TryGetValue(key, out List<object> list))
                foreach (object v in list)
                    foreach (string part in (v?.ToString() ?? "").Split(','))
                        if (part.Trim().Length > 0) result.Add(part.Trim());
            return result;
        }
    }
}

namespace NVelocity.Runtime
{
    public static class RuntimeConstants
    {
        public const string RESOURCE_LOADER = "resource.loader";
        public const string RESOURCE_LOADER_FILE = "file";
        public const string FILE_RESOURCE_LOADER_PATH = "file.resource.loader.path";
    }
}

namespace NVelocity.Runtime.Resource.Loader
{
    /// <summary>Base of the loaders: finds a template's text by name.</summary>
    public abstract class ResourceLoader
    {
        /// <summary>Reads the loader's settings, given under "&lt;name&gt;.resource.loader.*".</summary>
        public abstract void Init(ExtendedProperties properties, string prefix);

        /// <summary>The template's text, or null when this loader doesn't hold it.</summary>
        public abstract Stream GetResourceStream(string templateName);
    }

    /// <summary>Templates as files below the folders of "&lt;name&gt;.resource.loader.path".</summary>
    public class FileResourceLoader : ResourceLoader
    {
        private IList<string> paths;

        public override void Init(ExtendedProperties properties, string prefix) =>
            paths = properties.GetStringArray(prefix + "path");

        public override Stream GetResourceStream(string templateName)
        {
            foreach (string path in paths.Count > 0 ? paths : new List<string> { "." })
            {
                string file = Path.Combine(path, templateName);
                if (File.Exists(file))
                    return File.OpenRead(file);
            }
            return null;
        }
    }

    /// <summary>Templates as embedded resources of the assembly "&lt;name&gt;.resource.loader.assemblyname".</summary>
    public class AssemblyResourceLoader : ResourceLoader
    {
        private Assembly assembly;

        public override void Init(ExtendedProperties properties, string prefix) =>
            assembly = Assembly.Load(properties.GetString(prefix + "assemblyname"));

        public override Stream GetResourceStream(string templateName) =>
            assembly.GetManifestResourceStream(templateName);
    }
}

namespace NVelocity.App
{
    public class VelocityEngine
    {
        private readonly List<ResourceLoader> loaders = new List<ResourceLoader>();

        /// <summary>Sets up the loaders named in "resource.loader" (default: the file loader).</summary>
        public void Init(ExtendedProperties properties)
        {
            IList<string> names = properties.GetStringArray(RuntimeConstants.RESOURCE_LOADER);
            if (names.Count == 0)
                names = new List<string> { RuntimeConstants.RESOURCE_LOADER_FILE };
            foreach (string name in names)
            {
                string prefix = name + ".resource.loader.";
                string className = properties.GetString(prefix + "class");
                ResourceLoader loader;
                if (className != null)
                {
                    Type type = Type.GetType(className, true);
                    if (type.IsAbstract)
                        throw new InvalidOperationException("The resource loader class " + className + " is abstract.");
                    loader = (ResourceLoader)Activator.CreateInstance(type);
                }
                else if (name == RuntimeConstants.RESOURCE_LOADER_FILE)
                    loader = new FileResourceLoader();
                else
                    throw new InvalidOperationException("No class given for the resource loader " + name + ".");
                loader.Init(properties, prefix);
                loaders.Add(loader);
            }
        }

        /// <summary>Reads and parses the named template through the first loader that has it.</summary>
        public Template GetTemplate(string name)
        {
            foreach (ResourceLoader loader in loaders)
            {
                using (Stream stream = loader.GetResourceStream(name))
                {
                    if (stream == null)
                        continue;
                    using (var reader = new StreamReader(stream))
                        return new Template(name, reader.ReadToEnd(), this);
                }
            }
            throw new FileNotFoundException("Unable to find resource '" + name + "'", name);
        }
    }
}
