using System;
using System.Runtime.Serialization;

namespace LanriRex
{
	/// <summary>
	/// The hash files hold only tables of strings, so only Hashtable and Hashtable[] are bound, to
	/// the running framework's types whatever assembly name is recorded; any other type is refused.
	/// </summary>
	internal sealed class AllowAllAssemblyVersionsDeserializationBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type typeToDeserialize = null;

			if (typeName != typeof(System.Collections.Hashtable).FullName && typeName != typeof(System.Collections.Hashtable[]).FullName)
				throw new SerializationException(typeName);
			string currentAssembly = typeof(System.Collections.Hashtable).Assembly.FullName;
			assemblyName = currentAssembly;
			typeToDeserialize = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

			return typeToDeserialize;
		}
	}
}
