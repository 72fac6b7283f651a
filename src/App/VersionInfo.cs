/*
 * Mutable value type grouping an availability flag with a version, name and path.
 */
using System;

namespace App
{
    public struct VersionInfo
    {
	    public bool IsAvailable;

	    /// <summary>
	    /// Stays null in a default-constructed struct, so check before use.
	    /// </summary>
	    public Version Version;

        public string Name;
        
        public string Path;
    }
}
