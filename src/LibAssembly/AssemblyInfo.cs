using System;
using System.Reflection;
namespace Library {
//## Class - AssemblyInfo
public class AssemblyInfo {
	public Assembly a;
	public AssemblyInfo() {
		this.a = Assembly.GetCallingAssembly();
	}
	public AssemblyInfo(Assembly a) {
		this.a = a;
	}
	public string Title {
		get {
			string r = string.Empty;
			var title = a.GetCustomAttributes(
				typeof(AssemblyTitleAttribute),
				false
			);
			if(title.Length > 0) {
				r = ((AssemblyTitleAttribute)title[0]).Title;
			}
			return r;
		}
	}
	public string Description {
		get {
			string r = string.Empty;
			var description = a.GetCustomAttributes(
				typeof(AssemblyDescriptionAttribute),
				false
			);
			if(description.Length > 0) {
				r = ((AssemblyDescriptionAttribute)description[0]).Description;
			}
			return r;
		}
	}
	public string Configuration {
		get {
			string r = string.Empty;
			var configuration = a.GetCustomAttributes(
				typeof(AssemblyConfigurationAttribute),
				false
			);
			if(configuration.Length > 0) {
				r = ((AssemblyConfigurationAttribute)configuration[0]).Configuration;
			}
			return r;
		}
	}
	public string Company {
		get {
			string r = string.Empty;
			var company = a.GetCustomAttributes(
				typeof(AssemblyCompanyAttribute),
				false
			);
			if(company.Length > 0) {
				r = ((AssemblyCompanyAttribute)company[0]).Company;
			}
			return r;
		}
	}
	public string Product {
		get {
			string r = string.Empty;
			var product = a.GetCustomAttributes(
				typeof(AssemblyProductAttribute),
				false
			);
			if(product.Length > 0) {
				r = ((AssemblyProductAttribute)product[0]).Product;
			}
			return r;
		}
	}
	public string Copyright {
		get {
			string r = string.Empty;
			var copyright = a.GetCustomAttributes(
				typeof(AssemblyCopyrightAttribute),
				false
			);
			if(copyright.Length > 0) {
				r = ((AssemblyCopyrightAttribute)copyright[0]).Copyright;
			}
			return r;
		}
	}
	public string Trademark {
		get {
			string r = string.Empty;
			var trademark = a.GetCustomAttributes(
				typeof(AssemblyTrademarkAttribute),
				false
			);
			if(trademark.Length > 0) {
				r = ((AssemblyTrademarkAttribute)trademark[0]).Trademark;
			}
			return r;
		}
	}
	public System.Globalization.CultureInfo CultureInfo {
		get {
			return a.GetName().CultureInfo;
		}
	}
	public Version Version {
		get {
			return a.GetName().Version;
		}
	}
	public Uri Uri {
		get {
			if(a.IsDynamic) {
				return null;
			}
			var location = string.Empty;

			if(a.Location.Length == 0) {
				var em = a.Evidence.GetEnumerator();
				while(em.MoveNext()) {
					if(em.Current is System.Security.Policy.Url) {
						location = ((System.Security.Policy.Url)em.Current).Value;
						break;
					}
				}
			}
			else {
				location = a.CodeBase;
			}

			Uri uri = null;
			if (location.Length > 0) {
				uri = new Uri(location);
			}

			return uri;
		}
	}
	public string RPath {
		get {
			var r = (
				 System.IO.Directory.GetCurrentDirectory()
				+ System.IO.Path.DirectorySeparatorChar
			);
			var uri = this.Uri;
			if(uri != null) {
				r = (
					 System.IO.Path.GetDirectoryName(uri.LocalPath)
					+ System.IO.Path.DirectorySeparatorChar
				);
			}

			return r;
		}
	}
}
//## />
}
