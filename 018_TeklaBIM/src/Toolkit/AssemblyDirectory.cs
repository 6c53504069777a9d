using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Tekla.BIM.Toolkit
{
	/// <summary>
	/// Class to handle all assemblies of given directory
	/// </summary>
	public sealed class AssemblyDirectory
	{
		private readonly Func<string, bool> assemblyFileFilter;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyDirectory"/> class.
		/// </summary>
		/// <param name="path">Path to directory containing assemblies to process. Relative paths are resolved relative to the application binaries.</param>
		/// <param name="searchPattern">Optional search pattern, by default "*.dll".</param>
		/// <param name="assemblyFileFilter">Optional file filter, to skip some assemblies if in some specific location or named specifically.</param>
		/// <exception cref="ArgumentNullException">
		/// path
		/// or
		/// searchPattern
		/// </exception>
		public AssemblyDirectory(string path, string searchPattern = "*.dll", Func<string, bool> assemblyFileFilter = null)
		{
			if (path == null)
			{
				throw new ArgumentNullException("path");
			}
			if (searchPattern == null)
			{
				throw new ArgumentNullException("searchPattern");
			}

			// Relative paths are resolved against the application base directory, not the current
			// working directory. GetFullPath also resolves ".." segments.
			if (Path.IsPathRooted(path))
			{
				this.DirectoryPath = Path.GetFullPath(path);
			}
			else
			{
				this.DirectoryPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
			}

			// Trailing separators are trimmed so "C:\Plugins\" and "C:\Plugins" give the same
			// DirectoryPath.
			this.DirectoryPath = this.DirectoryPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			this.SearchPattern = searchPattern;
			this.assemblyFileFilter = assemblyFileFilter;
		}

		/// <summary>
		/// Gets the directory path (get only).
		/// </summary>
		/// <value>
		/// The directory path.
		/// </value>
		public string DirectoryPath { get; private set; }

		/// <summary>
		/// Gets the search pattern (get only).
		/// </summary>
		/// <value>
		/// The search pattern.
		/// </value>
		public string SearchPattern { get; private set; }

		/// <summary>
		/// Gets the full path of files matching given search pattern using given directory path.
		/// </summary>
		/// <param name="eventLogWriter">Optional event log writer.</param>
		/// <returns>
		/// Files list.
		/// </returns>
		public IEnumerable<string> GetAssemblyFiles(IEventLogWriter eventLogWriter = null)
		{
			try
			{
				// A three-letter extension pattern such as "*.dll" also matches longer extensions
				// beginning with it, for example ".dllx".
				string[] allFiles = Directory.GetFiles(this.DirectoryPath, this.SearchPattern);

				if (this.assemblyFileFilter != null)
				{
					// The filter receives the full path of each file. It runs here, inside the
					// try, so an exception it throws is logged like any other.
					allFiles = allFiles.Where(this.assemblyFileFilter).ToArray();
				}

				return allFiles;
			}
			catch (Exception error)
			{
				// Any failure, such as a missing or inaccessible directory, yields an empty
				// sequence instead of an exception.
				if (eventLogWriter != null)
				{
					eventLogWriter.WriteLine(null, "Failed to enumerate files in '{0}'  {1}", this.DirectoryPath, error);
				}
			}

			return Enumerable.Empty<string>();
		}

		/// <summary>
		/// Gets the assemblies.
		/// </summary>
		/// <param name="eventLogWriter">The event log writer.</param>
		/// <returns>
		/// List of assemblies.
		/// </returns>
		public IEnumerable<Assembly> GetAssemblies(IEventLogWriter eventLogWriter = null)
		{
			// The query is lazy. Each enumeration rescans the directory and calls LoadFrom again,
			// and files that fail to load are dropped.
			return from path in GetAssemblyFiles(eventLogWriter)
				   let assembly = LoadAssembly(path, eventLogWriter)
				   where assembly != null
				   select assembly;
		}

		/// <summary>
		/// Gets the exported types from all assemblies in the directory.
		/// </summary>
		/// <param name="eventLogWriter">The event log writer.</param>
		/// <returns>
		/// Types.
		/// </returns>
		public IEnumerable<Type> GetExportedTypes(IEventLogWriter eventLogWriter = null)
		{
			// The orderby step loads and scans every assembly before the first type comes out.
			// Types sharing a simple Name keep their file order, because the ordering is stable.
			return from assembly in GetAssemblies(eventLogWriter)
				   from type in GetExportedTypes(assembly, eventLogWriter)
				   orderby type.Name
				   select type;
		}

		/// <summary>
		/// Gets the exported types from all assemblies in the directory.
		/// </summary>
		/// <typeparam name="TBaseClassOrInterface">The type of the specify base class or interface that types must implement.</typeparam>
		/// <param name="eventLogWriter">The event log writer.</param>
		/// <returns>
		/// Types.
		/// </returns>
		public IEnumerable<Type> GetExportedTypes<TBaseClassOrInterface>(IEventLogWriter eventLogWriter = null)
			where TBaseClassOrInterface : class
		{
			Type baseClassOrInterface = typeof(TBaseClassOrInterface);
			// IsAssignableFrom is also true for the base type itself, and for exported interfaces
			// and abstract classes that derive from it.
			return from type in GetExportedTypes(eventLogWriter)
				   where baseClassOrInterface.IsAssignableFrom(type)
				   select type;
		}

		/// <summary>
		/// Gets the exported types from all assemblies in the directory.
		/// </summary>
		/// <typeparam name="TBaseClassOrInterface">The type of the specify base class or interface that types must implement.</typeparam>
		/// <typeparam name="TCustomAttribute">The type of the custom attribute that types must have.</typeparam>
		/// <param name="eventLogWriter">The event log writer.</param>
		/// <returns>
		/// Types.
		/// </returns>
		public IEnumerable<Type> GetExportedTypes<TBaseClassOrInterface, TCustomAttribute>(IEventLogWriter eventLogWriter = null)
			where TBaseClassOrInterface : class
			where TCustomAttribute : Attribute
		{
			return from type in this.GetExportedTypes<TBaseClassOrInterface>(eventLogWriter)
				   where type.GetCustomAttributes<TCustomAttribute>().Any()
				   select type;
		}

		/// <summary>
		/// Creates the instances of the type implementing the specified interface in all assemblies of the given directory.
		/// </summary>
		/// <typeparam name="TBaseClassOrInterface">The type of the base class or interface.</typeparam>
		/// <param name="eventLogWriter">The event log writer.</param>
		/// <returns>
		/// List of implementators.
		/// </returns>
		public IEnumerable<TBaseClassOrInterface> CreateInstances<TBaseClassOrInterface>(IEventLogWriter eventLogWriter = null)
			where TBaseClassOrInterface : class
		{
			// Every enumeration creates new instances. Types that Activator cannot build, such as
			// interfaces, abstract classes or types without a public parameterless constructor,
			// are logged and left out.
			return from type in this.GetExportedTypes<TBaseClassOrInterface>(eventLogWriter)
				   let instance = CreateInstance<TBaseClassOrInterface>(type, eventLogWriter)
				   where instance != null
				   select instance;
		}

		/// <summary>
		/// Creates the instances of the type implementing the specified interface and having custom attributes
		/// in all assemblies of the given directory.
		/// </summary>
		/// <typeparam name="TBaseClassOrInterface">The type of the base class or interface.</typeparam>
		/// <typeparam name="TCustomAttribute">The type of the custom attribute.</typeparam>
		/// <param name="eventLogWriter">The event log writer.</param>
		/// <returns>
		/// List of implementators.
		/// </returns>
		public IEnumerable<TBaseClassOrInterface> CreateInstances<TBaseClassOrInterface, TCustomAttribute>(IEventLogWriter eventLogWriter = null)
			where TBaseClassOrInterface : class
			where TCustomAttribute : Attribute
		{
			return from type in this.GetExportedTypes<TBaseClassOrInterface, TCustomAttribute>(eventLogWriter)
				   let instance = CreateInstance<TBaseClassOrInterface>(type, eventLogWriter)
				   where instance != null
				   select instance;
		}

		private static Assembly LoadAssembly(string path, IEventLogWriter eventLogWriter)
		{
			try
			{
				// A file that is not a .NET assembly throws BadImageFormatException, which is
				// logged; null is returned.
				return Assembly.LoadFrom(path);
			}
			catch (Exception error)
			{
				if (eventLogWriter != null)
				{
					eventLogWriter.WriteLine(null, "Failed to load assembly '{0}'  {1}", path, error);
				}
			}

			return null;
		}

		private static Type[] GetExportedTypes(Assembly assembly, IEventLogWriter eventLogWriter)
		{
			try
			{
				// This can throw when a dependency cannot be resolved. In that case the whole
				// assembly contributes no types.
				return assembly.GetExportedTypes();
			}
			catch (Exception error)
			{
				if (eventLogWriter != null)
				{
					eventLogWriter.WriteLine(null, "Failed to load assembly '{0}'  {1}", assembly.GetName().Name, error);
				}
			}

			return Type.EmptyTypes;
		}

		private static TBaseClassOrInterface CreateInstance<TBaseClassOrInterface>(Type type, IEventLogWriter eventLogWriter)
			where TBaseClassOrInterface : class
		{
			try
			{
				// The as cast yields null when the object is not a TBaseClassOrInterface. A
				// constructor that throws arrives wrapped in TargetInvocationException and is
				// logged; callers drop the null.
				return Activator.CreateInstance(type) as TBaseClassOrInterface;
			}
			catch (Exception error)
			{
				if (eventLogWriter != null)
				{
					eventLogWriter.WriteLine(null, "Failed to create an instance of '{0}'  {1}", type.FullName, error);
				}
			}

			return null;
		}
	}
}
