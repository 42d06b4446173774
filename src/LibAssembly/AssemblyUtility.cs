/*
 * Find matches a full path against loaded non-dynamic assemblies case-insensitively; Load reads
 * the file into memory and loads those bytes; Get tries Find, then Load, and throws when both
 * return null.
 */
using System;
using System.Reflection;
using System.Security.Policy;
using System.Security;
namespace Library {
//## Class - AssemblyUtility
public class AssemblyUtility {
	public static Assembly Get(string afile) {
		var r = AssemblyUtility.Find(afile);
		if(r == null) {
			r = AssemblyUtility.Load(afile);
			if(r == null) {
				throw(new Exception("Assembly \"" + afile + "\" not found"));
			}
		}
		return r;
	}
	public static Assembly Find(string afile) {
		Assembly r = null;

		var path = System.IO.Path.GetFullPath(afile);
		var assemblies = AppDomain.CurrentDomain.GetAssemblies();
		for(int i = 0, n = assemblies.Length; i < n; i++) {
			if(assemblies[i].IsDynamic) {
				continue;
			}

			var location = string.Empty;
			// Byte-loaded assemblies have an empty Location, so their file comes from Url evidence
			// instead.
			if(assemblies[i].Location.Length == 0) {
				var em = assemblies[i].Evidence.GetEnumerator();
				while(em.MoveNext()) {
					if(em.Current is System.Security.Policy.Url) {
						location = ((System.Security.Policy.Url)em.Current).Value;
						break;
					}
				}
			}
			else {
				location = assemblies[i].CodeBase;
			}

			if(location.Length > 0) {
				var uri = new Uri(location);
				if(String.Compare(uri.LocalPath, path, true) == 0) {
					r = assemblies[i];
					break;
				}
			}
		}

		return r;
	}
	public static Assembly Load(string afile) {
		Assembly r = null;

		// A missing file yields null, not an exception, so Get and the resolver can fall through
		// to their own handling.
		if(System.IO.File.Exists(afile)) {
			var fs = new System.IO.FileStream(afile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			var n = (int)fs.Length;
			var buf = new byte[n];
			fs.Read(buf, 0, n);
			fs.Close();

			var e = new Evidence();
			e.AddHost(new Zone(SecurityZone.MyComputer));
			// Find reads this Url back to match the assembly's path later.
			e.AddHost(new Url("file://" + System.IO.Path.GetFullPath(afile)));

			r = Assembly.Load(buf, null, e);
		}

		return r;
	}
}
//## />
}
