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
			var n0 = name.Substring(0, (name+",").IndexOf(","));
			var n1 = n0.Substring(0, (n0+".").IndexOf("."));
			var afile = (rpath + n1 + ".dll");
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
