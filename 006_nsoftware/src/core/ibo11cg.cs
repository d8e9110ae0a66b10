using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Permissions;
using System.Net;

namespace nsoftware.core
{
	internal class ibo11cg: LicenseContext
	{
		public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly)
		{
			// Once rl is set, every later call skips the search and only looks up the type.
			if (this.rl == null)
			{
				System.Uri licenseUri = null;
				// The configured license file is considered only when no assembly is given. With a
				// non-null resourceAssembly, only that assembly's resource is searched.
				if (resourceAssembly == null)
				{
					String licenseFile = AppDomain.CurrentDomain.SetupInformation.LicenseFile;
					String applicationBase;
					FileIOPermission permission = new FileIOPermission(PermissionState.Unrestricted);
					// The assertion covers only the ApplicationBase read and is reverted in
					// finally, even if that read throws.
					permission.Assert();
					try
					{
						applicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
					}
					finally
					{
						CodeAccessPermission.RevertAssert();
					}
					if (licenseFile != null && applicationBase != null)
					{
						licenseUri = new System.Uri(new System.Uri(applicationBase), licenseFile);
					}
				}
				if (licenseUri == null && resourceAssembly == null)
				{
					resourceAssembly = Assembly.GetEntryAssembly();
					if (resourceAssembly == null)
					{
						Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
						int assemblyCount = assemblies.Length;
						for (int assemblyIndex = 0; assemblyIndex < assemblyCount; assemblyIndex++)
						{
							Assembly assembly = assemblies[assemblyIndex];
							// Dynamic assemblies are skipped. The loop stops at the first assembly
							// whose resource stream opens, even when its stored name does not
							// match.
							if (!(assembly is System.Reflection.Emit.AssemblyBuilder))
							{
								String fileName = new System.Uri(assembly.EscapedCodeBase, true).LocalPath;
								fileName = new FileInfo(fileName).Name;
								Stream stream = assembly.GetManifestResourceStream(fileName + ".licenses");
								if (stream == null)
								{
									stream = a(assembly, fileName + ".licenses");
								}
								if (stream != null)
								{
									a(stream, fileName.ToUpper(System.Globalization.CultureInfo.InvariantCulture), this);
									break;
								}
							}
						}
					}
					else
					{
						String fileName = new System.Uri(resourceAssembly.EscapedCodeBase, true).LocalPath;
						fileName = new FileInfo(fileName).Name;
						String resourceName = fileName + ".licenses";
						Stream stream = resourceAssembly.GetManifestResourceStream(resourceName);
						// An exact-name lookup is tried first, then a case-insensitive match over
						// the resource names.
						if (stream == null)
						{
							String matchedName = null;
							System.Globalization.CompareInfo compareInfo = System.Globalization.CultureInfo.InvariantCulture.CompareInfo;
							String[] resourceNames = resourceAssembly.GetManifestResourceNames();
							int nameCount = resourceNames.Length;
							for (int nameIndex = 0; nameIndex < nameCount; nameIndex++)
							{
								String candidate = resourceNames[nameIndex];
								if (compareInfo.Compare(candidate, resourceName, System.Globalization.CompareOptions.IgnoreCase) == 0)
								{
									matchedName = candidate;
									break;
								}
							}
							if (matchedName != null)
							{
								stream = resourceAssembly.GetManifestResourceStream(matchedName);
							}
						}
						if (stream != null)
						{
							a(stream, fileName.ToUpper(System.Globalization.CultureInfo.InvariantCulture), this);
						}
					}
				}
				{
					if (licenseUri != null && this.rl == null)
					{
						System.IO.Stream licenseStream = a(licenseUri);
						if (licenseStream != null)
						{
							String[] segments = licenseUri.Segments;
							String lastSegment = segments[segments.Length - 1];
							// The base name is the last path segment up to its final dot, so
							// "app.exe.licenses" gives "app.exe" before uppercasing.
							String baseName = lastSegment.Substring(0, lastSegment.LastIndexOf("."));
							a(licenseStream, baseName.ToUpper(System.Globalization.CultureInfo.InvariantCulture), this);
						}
					}
				}
				if (this.rl == null)
				{
					this.rl = new System.Collections.Hashtable();
				}
			}
			// The key is the type's assembly-qualified name; a missing entry returns null.
			String result = (String) rl[type.AssemblyQualifiedName];
			return result;
		}

		/// <summary>
		/// If no resource name matches ignoring case, the original name is passed through and the
		/// lookup may return null.
		/// </summary>
		private System.IO.Stream a(Assembly assembly, String resourceName)
		{
			System.Globalization.CompareInfo compareInfo = System.Globalization.CultureInfo.InvariantCulture.CompareInfo;
			String[] resourceNames = assembly.GetManifestResourceNames();
			int nameCount = resourceNames.Length;
			for (int nameIndex = 0; nameIndex < nameCount; nameIndex++)
			{
				String candidate = resourceNames[nameIndex];
				if (compareInfo.Compare(candidate, resourceName, System.Globalization.CompareOptions.IgnoreCase) == 0)
				{
					resourceName = candidate;
					break;
				}
			}
			Stream result = assembly.GetManifestResourceStream(resourceName);
			return result;
		}

		/// <summary>
		/// The stream must hold an Object[] whose first item equals expectedName and whose second
		/// is the key table. Any other shape leaves context.rl unchanged.
		/// </summary>
		internal void a(System.IO.Stream stream, String expectedName, ibo11cg context)
		{
			System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();
			new SecurityPermission(SecurityPermissionFlag.SerializationFormatter).PermitOnly();
			new SecurityPermission(SecurityPermissionFlag.SerializationFormatter).Assert();
			Object data;
			try
			{
				data = formatter.Deserialize(stream);
			}
			finally
			{
				CodeAccessPermission.RevertAssert();
				CodeAccessPermission.RevertPermitOnly();
			}
			if (data is Object[])
			{
				Object[] entries = (Object[]) data;
				if (entries[0] is String && (String) entries[0] == expectedName)
				{
					context.rl = (System.Collections.Hashtable) entries[1];
				}
			}
		}

		/// <summary>
		/// Any failure to open the URI is swallowed and returns null. The permission assertion is
		/// always reverted.
		/// </summary>
		private static System.IO.Stream a(System.Uri uri)
		{
			System.IO.Stream stream = null;
			PermissionSet permissions = new PermissionSet(PermissionState.Unrestricted);
			permissions.Assert();
			try
			{
				stream = new WebClient().OpenRead(uri.ToString());
			}
			catch (System.Exception)
			{
			}
			finally
			{
				CodeAccessPermission.RevertAssert();
			}
			System.IO.Stream result = stream;
			return result;
		}

		internal System.Collections.Hashtable rl;
	}
}
