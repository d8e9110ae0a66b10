using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;

namespace VELTEVIA.CommonServicesModule.Properties
{
    /// <summary>
    /// The provider of <see cref="Settings"/>: the standard local-file provider, except under
    /// Mono. Mono's provider writes nothing for a changed user setting that the executable's
    /// config file also holds (the program's app.config holds them all, as the defaults), so a
    /// change would be lost at the next start. Under Mono the changed user settings are therefore
    /// kept in a file of their own, VELTEVIA/(program name).settings.xml under the user's local
    /// application data, and laid over the values the standard provider reads.
    /// </summary>
    internal sealed class UserSettingsProvider : LocalFileSettingsProvider, IApplicationSettingsProvider
    {
        private static readonly bool RunningOnMono = Type.GetType("Mono.Runtime") != null;

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            SettingsPropertyValueCollection values = base.GetPropertyValues(context, properties);
            if (RunningOnMono)
            {
                foreach (KeyValuePair<string, string> stored in ReadStoredValues(GroupName(context)))
                {
                    SettingsPropertyValue value = values[stored.Key];
                    if (value != null && IsUserScoped(value.Property))
                    {
                        // The stored text replaces the standard one and is deserialized when the
                        // value is first read.
                        value.SerializedValue = stored.Value;
                        value.Deserialized = false;
                        value.IsDirty = false;
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Under Mono writes the user settings changed since they were read (or last saved) to
        /// the file, next to the ones stored before.
        /// </summary>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
            if (!RunningOnMono)
            {
                base.SetPropertyValues(context, values);
                return;
            }

            string groupName = GroupName(context);
            Dictionary<string, string> stored = ReadStoredValues(groupName);
            List<SettingsPropertyValue> written = new List<SettingsPropertyValue>();
            foreach (SettingsPropertyValue value in values)
            {
                if (value.IsDirty && IsUserScoped(value.Property))
                {
                    // String and Xml serialization both give text.
                    stored[value.Name] = value.SerializedValue as string ?? String.Empty;
                    written.Add(value);
                }
            }
            WriteStoredValues(groupName, stored);
            foreach (SettingsPropertyValue value in written)
            {
                value.IsDirty = false;
            }
        }

        /// <summary>
        /// Under Mono forgets the stored changes as well, so the defaults come back. The base's
        /// Reset is not virtual; this class names the interface again so the settings call this
        /// one.
        /// </summary>
        public new void Reset(SettingsContext context)
        {
            if (RunningOnMono)
            {
                WriteStoredValues(GroupName(context), new Dictionary<string, string>());
            }
            base.Reset(context);
        }

        #region Private Methods

        private static bool IsUserScoped(SettingsProperty property)
        {
            return property.Attributes.Contains(typeof(UserScopedSettingAttribute));
        }

        private static string GroupName(SettingsContext context)
        {
            return (context["GroupName"] as string) ?? typeof(Settings).FullName;
        }

        private static string StoreFilename
        {
            get
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                string programName = entryAssembly != null ? entryAssembly.GetName().Name : AppDomain.CurrentDomain.FriendlyName;
                string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELTEVIA");
                return Path.Combine(directory, programName + ".settings.xml");
            }
        }

        /// <summary>
        /// The stored values of a settings group by name; none when the file is missing or
        /// unreadable.
        /// </summary>
        private static Dictionary<string, string> ReadStoredValues(string groupName)
        {
            Dictionary<string, string> stored = new Dictionary<string, string>();
            string filename = StoreFilename;
            if (!File.Exists(filename))
                return stored;

            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(filename);
                foreach (XmlElement group in document.DocumentElement.GetElementsByTagName("group"))
                {
                    if (group.GetAttribute("name") != groupName)
                        continue;
                    foreach (XmlElement setting in group.GetElementsByTagName("setting"))
                    {
                        stored[setting.GetAttribute("name")] = setting.InnerText;
                    }
                }
            }
            catch (XmlException)
            {
                // A damaged file is ignored and replaced by the next save.
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return stored;
        }

        /// <summary>
        /// Replaces the stored values of one group, keeping the other groups of the file. A
        /// failure is reported as a <see cref="ConfigurationErrorsException"/>, as the standard
        /// provider reports one.
        /// </summary>
        private static void WriteStoredValues(string groupName, Dictionary<string, string> values)
        {
            string filename = StoreFilename;
            try
            {
                XmlDocument document = new XmlDocument();
                if (File.Exists(filename))
                {
                    try
                    {
                        document.Load(filename);
                    }
                    catch (XmlException)
                    {
                        document = new XmlDocument();
                    }
                }
                if (document.DocumentElement == null)
                {
                    document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
                    document.AppendChild(document.CreateElement("settings"));
                }

                foreach (XmlElement oldGroup in new List<XmlElement>(ElementsNamed(document.DocumentElement, "group")))
                {
                    if (oldGroup.GetAttribute("name") == groupName)
                        document.DocumentElement.RemoveChild(oldGroup);
                }
                XmlElement group = document.CreateElement("group");
                group.SetAttribute("name", groupName);
                List<string> names = new List<string>(values.Keys);
                names.Sort(StringComparer.Ordinal);
                foreach (string name in names)
                {
                    XmlElement setting = document.CreateElement("setting");
                    setting.SetAttribute("name", name);
                    setting.InnerText = values[name];
                    group.AppendChild(setting);
                }
                document.DocumentElement.AppendChild(group);

                // Written beside the file first, so a failed write leaves the old file whole.
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
                string temporaryFilename = filename + ".tmp";
                document.Save(temporaryFilename);
                if (File.Exists(filename))
                    File.Delete(filename);
                File.Move(temporaryFilename, filename);
            }
            catch (IOException exc)
            {
                throw new ConfigurationErrorsException("The settings could not be written to " + filename + ": " + exc.Message, exc);
            }
            catch (UnauthorizedAccessException exc)
            {
                throw new ConfigurationErrorsException("The settings could not be written to " + filename + ": " + exc.Message, exc);
            }
        }

        private static IEnumerable<XmlElement> ElementsNamed(XmlElement parent, string name)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.Name == name)
                    yield return element;
            }
        }

        #endregion
    }
}
