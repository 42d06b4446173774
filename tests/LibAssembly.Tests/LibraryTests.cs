/*
 * Checks the library's assembly helpers with xUnit: reading attributes, reporting where an
 * assembly was loaded from, loading a file once, and a resolve handler that checks loaded
 * assemblies before a folder. Tests that load from disk copy the library DLL under a new name into
 * their own temp folder, so their loads do not collide.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;
namespace Library.Tests {
//## Class - LibraryTests
public class LibraryTests {
	static string sep = Path.DirectorySeparatorChar.ToString();
	static string lib = typeof(AssemblyInfo).Assembly.Location;
	// A fresh temp folder, ending in a separator, holding LibAssembly.dll copied as name.
	static string CopyLib(string name) {
		// The trailing separator lets callers build paths as dir + name and matches the form RPath
		// is expected to take.
		var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + sep;
		Directory.CreateDirectory(dir);
		File.Copy(lib, dir + name);
		return dir;
	}
	[Fact]
	public void DescribesTheCallingOrGivenAssembly() {
		var info = new AssemblyInfo();
		Assert.Equal("LibAssembly.Tests", info.Title);
		Assert.Equal("LibAssembly.Tests", info.Company);
		Assert.Equal("LibAssembly.Tests", info.Product);
		Assert.Equal("Debug", info.Configuration);
		Assert.Equal(new Version(1, 0, 0, 0), info.Version);
		// An empty culture name is the invariant culture.
		Assert.Equal("", info.CultureInfo.Name);
		Assert.Equal("LibAssembly", new AssemblyInfo(typeof(AssemblyInfo).Assembly).Title);
	}
	[Fact]
	public void AbsentAttributesAreEmpty() {
		var info = new AssemblyInfo(typeof(AssemblyInfo).Assembly);
		Assert.Equal("", info.Description);
		Assert.Equal("", info.Copyright);
		Assert.Equal("", info.Trademark);
	}
	[Fact]
	public void TellsWhereAnAssemblyWasLoadedFrom() {
		var dir = CopyLib("File.dll");
		var fromFile = new AssemblyInfo(Assembly.LoadFile(dir + "File.dll"));
		Assert.Equal(dir + "File.dll", fromFile.Uri.LocalPath);
		Assert.Equal(dir, fromFile.RPath);

		dir = CopyLib("Bytes.dll");
		var fromBytes = new AssemblyInfo(AssemblyUtility.Load(dir + "Bytes.dll"));
		Assert.Equal(dir + "Bytes.dll", fromBytes.Uri.LocalPath);
		Assert.Equal(dir, fromBytes.RPath);

		// A run-only dynamic assembly has no file, so Uri is expected to be null and RPath to fall
		// back to the current directory.
		var dynamic = new AssemblyInfo(AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Dynamic"), AssemblyBuilderAccess.Run));
		Assert.Null(dynamic.Uri);
		Assert.Equal(Directory.GetCurrentDirectory() + sep, dynamic.RPath);
	}
	[Fact]
	public void GetsAnAssemblyFromAFileOnce() {
		var afile = CopyLib("Once.dll") + "Once.dll";
		// An in-memory assembly is defined first, so Find must cope with assemblies that have no
		// location.
		AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("InMemory"), AssemblyBuilderAccess.Run);
		Assert.Null(AssemblyUtility.Find(afile));
		var a = AssemblyUtility.Get(afile);
		Assert.Same(a, AssemblyUtility.Find(afile));
		Assert.Same(a, AssemblyUtility.Get(afile));

		var dir = CopyLib("Relative.dll");
		// Changes the process working directory for the rest of the run; the relative name is
		// resolved against it.
		Directory.SetCurrentDirectory(dir);
		var relative = AssemblyUtility.Get("Relative.dll");
		Assert.Same(relative, AssemblyUtility.Get("Relative.dll"));
		Assert.Equal(dir, new AssemblyInfo(relative).RPath);
	}
	[Fact]
	public void MissingFileIsNotLoaded() {
		var afile = Path.GetTempPath() + Guid.NewGuid() + ".dll";
		Assert.Null(AssemblyUtility.Load(afile));
		var e = Assert.Throws<Exception>(() => AssemblyUtility.Get(afile));
		Assert.Equal("Assembly \"" + afile + "\" not found", e.Message);
	}
	[Fact]
	public void ResolvesFromLoadedAssembliesThenFromTheFolder() {
		var dir = CopyLib("Missing.dll");
		ResolveEventHandler handler = new AssemblyResolve(dir).EventHandler;
		var loaded = typeof(AssemblyInfo).Assembly;
		// The upper-cased full name still returns the assembly that is already loaded, so the
		// match is expected to ignore case.
		Assert.Same(loaded, handler(null, new ResolveEventArgs(loaded.FullName.ToUpper())));

		// Nothing named Missing.Part is loaded, so the handler is expected to fall back to
		// Missing.dll in its folder.
		var r = handler(null, new ResolveEventArgs("Missing.Part, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
		Assert.Equal(dir + "Missing.dll", new AssemblyInfo(r).Uri.LocalPath);
		// A bare name with no version gets the same instance back.
		Assert.Same(r, handler(null, new ResolveEventArgs("Missing.Part")));

		Assert.Null(handler(null, new ResolveEventArgs("Nowhere, Version=1.0.0.0")));
	}
}
//## />
}
