/*
 * Lists three storage locations with fixed values: 0 for Inbuilt, 1 for ExternalAssembly and 2 for
 * HDD.
 */
namespace Storage {
    using System.Reflection;
    
    
    internal enum StorageLocation {
        
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Inbuilt = 0,
        
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        ExternalAssembly = 1,
        
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        HDD = 2,
    }
}
