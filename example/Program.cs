/*
 * Loads the assembly named by the first argument, prints its attribute values and location, then
 * lists each exported type with its base type and the folder that base type's assembly came from.
 * A load failure prints the message and exits with 1.
 */
using System;
using Library;
namespace Example {
//## Class - Program
// Describes the assembly FILE, resolves what it references from beside it,
// and lists its public types with the folder each base type came from.
public class Program {
	public static int Main(string[] args) {
		// An absolute path, so the second Get below looks up the same file as the first.
		var afile = System.IO.Path.GetFullPath(args[0]);
		System.Reflection.Assembly a;
		try {
			a = AssemblyUtility.Get(afile);
		}
		catch(Exception e) {
			Console.WriteLine(e.Message);
			return 1;
		}
		var info = new AssemblyInfo(a);
		Console.WriteLine("Title: " + info.Title);
		Console.WriteLine("Description: " + info.Description);
		Console.WriteLine("Configuration: " + info.Configuration);
		Console.WriteLine("Company: " + info.Company);
		Console.WriteLine("Product: " + info.Product);
		Console.WriteLine("Copyright: " + info.Copyright);
		Console.WriteLine("Trademark: " + info.Trademark);
		Console.WriteLine("CultureInfo: " + info.CultureInfo);
		Console.WriteLine("Version: " + info.Version);
		Console.WriteLine("Uri: " + info.Uri);
		Console.WriteLine("RPath: " + info.RPath);

		// Hooked before types are enumerated, so references the runtime cannot find are looked for
		// in the loaded file's folder.
		AppDomain.CurrentDomain.AssemblyResolve += new AssemblyResolve(info.RPath).EventHandler;
		foreach(var t in a.GetExportedTypes()) {
			var line = t.FullName;
			if(t.BaseType != null) {
				line += " : " + t.BaseType.FullName + " from " + new AssemblyInfo(t.BaseType.Assembly).RPath;
			}
			Console.WriteLine(line);
		}
		Console.WriteLine("Same assembly on a second Get: " + (AssemblyUtility.Get(afile) == a));
		return 0;
	}
}
//## />
}
