/*
 * Registers a resolver with TypeManager for the Java package blufi/melsarel/params, which maps
 * Java class names to managed types through a lazily built table of java:managed name pairs,
 * loading the match with Type.GetType.
 */
namespace Java.Interop {
	internal class __TypeRegistrations {
		static string[] package_blufi_melsarel_params_mappings;
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{"blufi/melsarel/params"},
					new System.Converter<string, System.Type>[]{new System.Converter<string, System.Type> (lookup_blufi_melsarel_params_package),
});
		}
		static System.Type Lookup (string[] mappings, string javaType) {
			string ssig = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped Java name yields null rather than an exception.
			if (ssig == null) return null;
			return System.Type.GetType (ssig);
		}
		static System.Type lookup_blufi_melsarel_params_package (string klass) {
			// The table is built on the first lookup and reused afterwards.
			if (package_blufi_melsarel_params_mappings == null) {
				package_blufi_melsarel_params_mappings = new string[]{
					"blufi/melsarel/params/BlufiParameter$Type:Blufi.Melsarel.Params.BlufiParameterType",
					"blufi/melsarel/params/BlufiParameter$Type$Ctrl:Blufi.Melsarel.Params.BlufiParameterType/Ctrl",
					"blufi/melsarel/params/BlufiParameter$Type$Data:Blufi.Melsarel.Params.BlufiParameterType/Data",
				};
			}
			return Lookup (package_blufi_melsarel_params_mappings, klass);
		}
	}
}
