// Stand-in for System.AddIn.Hosting (absent from Mono): finds the pipeline segments under a
// pipeline root by their attributes, builds the chain host view <- host adapter <- contract <-
// add-in adapter <- add-in view <- add-in, and activates it in the current AppDomain.
using System.AddIn.Pipeline;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace System.AddIn.Hosting
{
    /// <summary>One qualification name/value pair of an add-in token.</summary>
    public struct QualificationDataItem
    {
        internal QualificationDataItem(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    /// <summary>Finds add-ins under a pipeline root.</summary>
    public static class AddInStore
    {
        private static readonly string[] Segments = { "HostSideAdapters", "Contracts", "AddInSideAdapters", "AddInViews" };
        private static readonly Dictionary<string, string> Known = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        static AddInStore()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string path;
                lock (Known)
                    if (!Known.TryGetValue(new AssemblyName(e.Name).Name, out path)) return null;
                return Assembly.LoadFrom(path);
            };
        }

        /// <summary>Checks the pipeline root holds every segment folder; returns the warnings.</summary>
        public static string[] Rebuild(string pipelineRootFolderPath)
        {
            return Segments.Concat(new[] { "AddIns" })
                .Where(s => !Directory.Exists(Path.Combine(pipelineRootFolderPath, s)))
                .Select(s => "Missing pipeline folder " + Path.Combine(pipelineRootFolderPath, s)).ToArray();
        }

        /// <summary>
        /// Scans the segment and add-in assemblies on every call instead of reading the store cache
        /// that Rebuild builds in System.AddIn, so add-ins are found here without a prior Rebuild.
        /// </summary>
        public static Collection<AddInToken> FindAddIns(Type hostViewOfAddIn, string pipelineRootFolderPath, params string[] addInPaths)
        {
            var tokens = new Collection<AddInToken>();
            var addInsRoot = Path.Combine(pipelineRootFolderPath, "AddIns");
            var addInFolders = (Directory.Exists(addInsRoot) ? Directory.GetDirectories(addInsRoot) : new string[0]).Concat(addInPaths ?? new string[0]).ToList();
            foreach (var file in Segments.Select(s => Path.Combine(pipelineRootFolderPath, s)).Concat(addInFolders).Where(Directory.Exists).SelectMany(f => Directory.GetFiles(f, "*.dll")))
                lock (Known) Known[Path.GetFileNameWithoutExtension(file)] = file;
            var segments = Segments.ToDictionary(s => s, s => Load(Path.Combine(pipelineRootFolderPath, s)).SelectMany(Types).ToList());
            var addIns = addInFolders.SelectMany(Load).SelectMany(Types)
                .Where(t => !t.IsAbstract && t.IsDefined(typeof(AddInAttribute), false)).ToList();
            foreach (var hostAdapter in segments["HostSideAdapters"].Where(t => t.IsDefined(typeof(HostAdapterAttribute), false) && hostViewOfAddIn.IsAssignableFrom(t)))
            {
                foreach (var contract in hostAdapter.GetConstructors().Select(c => c.GetParameters()).Where(p => p.Length == 1).Select(p => p[0].ParameterType)
                    .Where(c => c.IsInterface && c.IsDefined(typeof(AddInContractAttribute), false) && segments["Contracts"].Contains(c)))
                {
                    foreach (var addInAdapter in segments["AddInSideAdapters"].Where(t => t.IsDefined(typeof(AddInAdapterAttribute), false) && contract.IsAssignableFrom(t)))
                    {
                        foreach (var addInBase in addInAdapter.GetConstructors().Select(c => c.GetParameters()).Where(p => p.Length == 1).Select(p => p[0].ParameterType)
                            .Where(b => b.IsDefined(typeof(AddInBaseAttribute), false) && segments["AddInViews"].Contains(b)))
                        {
                            foreach (var addIn in addIns.Where(a => addInBase.IsAssignableFrom(a)))
                                tokens.Add(new AddInToken(addIn, addInBase, addInAdapter, hostAdapter));
                        }
                    }
                }
            }
            return tokens;
        }

        private static IEnumerable<Assembly> Load(string folder)
        {
            if (!Directory.Exists(folder)) yield break;
            foreach (var file in Directory.GetFiles(folder, "*.dll"))
                yield return Assembly.Load(AssemblyName.GetAssemblyName(file));
        }

        private static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }

    /// <summary>One add-in found through a complete pipeline, with its qualification data.</summary>
    public sealed class AddInToken : IEnumerable<QualificationDataItem>
    {
        private readonly Type _addIn;
        private readonly Type _addInBase;
        private readonly Type _addInAdapter;
        private readonly Type _hostAdapter;

        internal AddInToken(Type addIn, Type addInBase, Type addInAdapter, Type hostAdapter)
        {
            _addIn = addIn;
            _addInBase = addInBase;
            _addInAdapter = addInAdapter;
            _hostAdapter = hostAdapter;
            var attribute = (AddInAttribute)addIn.GetCustomAttributes(typeof(AddInAttribute), false)[0];
            Name = attribute.Name;
            Version = attribute.Version;
            Description = attribute.Description;
            Publisher = attribute.Publisher;
        }

        public string Name { get; private set; }
        public string Version { get; private set; }
        public string Description { get; private set; }
        public string Publisher { get; private set; }
        public AssemblyName AssemblyName { get { return _addIn.Assembly.GetName(); } }

        /// <summary>
        /// Reads QualificationDataAttribute from the add-in class only and gives items without the
        /// segment they came from, where System.AddIn also collects it from the pipeline segments
        /// and tags each item with its segment.
        /// </summary>
        public IEnumerator<QualificationDataItem> GetEnumerator()
        {
            return _addIn.GetCustomAttributes(typeof(QualificationDataAttribute), false).Cast<QualificationDataAttribute>()
                .Select(q => new QualificationDataItem(q.Name, q.Value)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>Activates the add-in in the given domain, which must be the current one.</summary>
        public T Activate<T>(AppDomain target)
        {
            // Only the current domain is accepted; System.AddIn can activate an add-in in another
            // AppDomain.
            if (target != AppDomain.CurrentDomain)
                throw new NotSupportedException("Add-ins are activated in the current AppDomain only.");
            var addIn = Activator.CreateInstance(_addIn);
            var contract = Activator.CreateInstance(_addInAdapter, addIn);
            var view = (T)Activator.CreateInstance(_hostAdapter, contract);
            AddInController.Register(view, this);
            return view;
        }
    }

    /// <summary>Controls an activated add-in through its host view.</summary>
    public sealed class AddInController
    {
        private static readonly Dictionary<object, AddInController> Controllers = new Dictionary<object, AddInController>();
        private readonly object _view;

        private AddInController(object view, AddInToken token)
        {
            _view = view;
            Token = token;
        }

        public AddInToken Token { get; private set; }

        internal static void Register(object view, AddInToken token)
        {
            lock (Controllers) Controllers[view] = new AddInController(view, token);
        }

        public static AddInController GetAddInController(object addInView)
        {
            AddInController controller;
            lock (Controllers)
                if (addInView == null || !Controllers.TryGetValue(addInView, out controller))
                    throw new InvalidOperationException("The object is not an activated add-in view.");
            return controller;
        }

        /// <summary>Releases the add-in; its view must not be used afterwards.</summary>
        public void Shutdown()
        {
            // Only forgets the view and unloads nothing, unlike System.AddIn, which shuts the
            // add-in down and can unload the domain it was activated in.
            lock (Controllers) Controllers.Remove(_view);
        }
    }
}
