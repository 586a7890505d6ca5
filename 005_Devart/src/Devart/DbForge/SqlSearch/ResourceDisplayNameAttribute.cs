/*
 * Supplies a display name that is looked up each time it is read rather than fixed when the
 * attribute is applied. The attribute stores a type and a property name, and each read of
 * DisplayName fetches that named static property from the type by reflection and casts its value
 * to string.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Devart.DbForge.SqlSearch
{
    class ResourceDisplayNameAttribute : DisplayNameAttribute
    {
        private string resourceName;
        private Type resourceFinder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceDisplayNameAttribute(Type resourceFinder, string resourceName)
        {
            ResourceFinder = resourceFinder;
            ResourceName = resourceName;
        }

        public override string DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // GetProperty finds only public properties, and passing null to GetValue requires
                // the property to be static. If no such property exists, GetProperty returns null
                // and this line throws; a value that is not a string makes the cast throw.
                return (string)ResourceFinder.GetProperty(ResourceName).GetValue(null);
            }
        }

        protected string ResourceName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                resourceName = value;
            }
        }


        protected Type ResourceFinder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceFinder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                resourceFinder = value;
            }
        }
    }
}
