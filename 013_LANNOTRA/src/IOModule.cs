/*
 * Returns the version number of the assembly containing this code, read through reflection.
 */
using System;

namespace LANNOTRA {

	public static class IOModule {
		public static string GetVersion(){
			// GetExecutingAssembly gives this code's assembly, not whichever assembly calls it.
			System.Reflection.Assembly asm =  System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName asmname =  asm.GetName();
			return asmname.Version.ToString();
		}
	}
}
