using System;
using System.Reflection;
using System.IO;

namespace Profiler {
    /// <summary>
    /// Each property reads the assembly that calls it (GetCallingAssembly), not this one. JIT
    /// inlining of the caller can change which assembly that is.
    /// </summary>
    public static class ApplicationInfo {

        /// <summary>
        /// Version of the calling assembly.
        /// </summary>
        public static Version Version {
            get {
                Assembly assembly = Assembly.GetCallingAssembly();

                return assembly.GetName().Version;
            }
        }

        public static string Title {
            get {
                // Get all Title attributes on this assembly
                Assembly assembly = Assembly.GetCallingAssembly();
                // Only the first Title attribute is used. If there is none, or it is empty, the
                // name comes from the CodeBase file name of the assembly containing this class,
                // which can differ from the calling assembly.
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

                // If there is at least one Title attribute
                if (attributes.Length > 0) {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    
                    // If it is not an empty string, return it
                    if (titleAttribute.Title.Length > 0) {
                        return titleAttribute.Title;
                    }
                }

                // If there was no Title attribute, or if the Title attribute was
                // the empty string, return the .exe name
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public static string ProductName {
            get {
                // Get all attributes on this assembly
                Assembly assembly = Assembly.GetCallingAssembly();
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

                // If there are no attributes, return
                if (attributes.Length == 0) {
                    return "";
                }

                // Return the first attribute
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public static string Description {
            get {
                // Get all attributes on this assembly
                Assembly assembly = Assembly.GetCallingAssembly();
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

                // If there are no attributes, return
                if (attributes.Length == 0) {
                    return "";
                }

                // Return the first attribute
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public static string CopyrightHolder {
            get {
                // Get all attributes on this assembly
                Assembly assembly = Assembly.GetCallingAssembly();
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

                // If there are no attributes, return
                if (attributes.Length == 0) {
                    return "";
                }

                // Return the first attribute
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public static string CompanyName {
            get {
                // Get all attributes on this assembly
                Assembly assembly = Assembly.GetCallingAssembly();
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

                // If there are no attributes, return
                if (attributes.Length == 0) {
                    return "";
                }

                // Return the first attribute
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
    }
}
