/*
 * Serves assembly resolve requests by returning a loaded assembly whose full name matches
 * case-insensitively, otherwise finding or loading a DLL under rpath.
 */
using System;
using System.Reflection;
namespace Library {
//## Class - AssemblyResolve
public class AssemblyResolve {
	public string rpath;
	public AssemblyResolve(string rpath) {
		this.rpath = rpath;
	}
	public Assembly EventHandler(
		Object sender,
		ResolveEventArgs args
	) {
		var name = args.Name;
		Assembly r = null;
		var assemblies = AppDomain.CurrentDomain.GetAssemblies();
		for(int i = 0, n = assemblies.Length; i < n; i++) {
			if(
				String.Compare(
					name,
					assemblies[i].GetName().FullName,
					true
				) == 0
			) {
				r = assemblies[i];
				break;
			}
		}
		if(r == null) {
			// Appending the separator keeps IndexOf non-negative; "Foo.Bar, Version=1.0" gives
			// "Foo.Bar", then "Foo", so rpath must end with a separator.
			var simpleName = name.Substring(0, (name+",").IndexOf(","));
			var fileName = simpleName.Substring(0, (simpleName+".").IndexOf("."));
			var afile = (rpath + fileName + ".dll");
			r = AssemblyUtility.Find(afile);
			if(r == null) {
				r = AssemblyUtility.Load(afile);
			}
		}
		return r;
	}
}
//## />
}
