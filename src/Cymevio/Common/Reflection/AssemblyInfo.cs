using System;
using System.Reflection;

namespace Cymevio.Common.Reflection
{
    /// <summary>
    /// What an assembly says of itself.
    /// </summary>
    public class AssemblyInfo
    {
        private readonly Assembly assembly;

        public AssemblyInfo(Assembly assembly)
        {
            this.assembly = assembly;
        }

        public string AssemblyProduct
        {
            get { return Attribute<AssemblyProductAttribute>(a => a.Product); }
        }

        public string AssemblyCopyright
        {
            get { return Attribute<AssemblyCopyrightAttribute>(a => a.Copyright); }
        }

        public string AssemblyVersion
        {
            get { return assembly.GetName().Version.ToString(); }
        }

        private string Attribute<T>(Func<T, string> value) where T : Attribute
        {
            T attribute = (T)System.Attribute.GetCustomAttribute(assembly, typeof(T));
            return attribute != null ? value(attribute) : "";
        }
    }
}
