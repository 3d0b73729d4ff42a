using System;
using System.Runtime.Serialization;

namespace LanriRex
{
	/// <summary>
	/// Resolves every serialized type name against the running assembly, whatever assembly name is
	/// recorded. Type.GetType returns null when the type is not found.
	/// </summary>
	internal sealed class AllowAllAssemblyVersionsDeserializationBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type typeToDeserialize = null;

			string currentAssembly = System.Reflection.Assembly.GetExecutingAssembly().FullName;
			assemblyName = currentAssembly;
			typeToDeserialize = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

			return typeToDeserialize;
		}
	}
}
