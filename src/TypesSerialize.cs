/*
 * Finds and caches, for each attribute type, every type in the loaded assemblies that carries that
 * attribute. RequireAssembly and Refresh clear the cache, so the next lookup scans again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public class TypesSerialize
{

    private static Dictionary<Type, List<Type>> _types = new Dictionary<Type, List<Type>>();
    private static Dictionary<Assembly, bool> _requiredAssemblies = new Dictionary<Assembly, bool>();
    public static List<Type> GetTypes(Type attribute)
    {
        if (!_types.ContainsKey(attribute))
        {
            // With inherit false, only types that declare the attribute themselves match, not
            // types that get it from a base class.
            _types[attribute] = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany((Assembly asm) => asm.GetTypes())
                .Where((Type tp) => tp.IsDefined(attribute, false))
                .ToList();
        }
        return _types[attribute];
    }

    public static void RequireAssembly(Assembly asm)
    {
        // Clearing the cache lets a newly required assembly's types show up on the next GetTypes
        // call.
        _requiredAssemblies[asm] = true;
        Refresh();
    }

    public static void Refresh()
    {
        _types = new Dictionary<Type, List<Type>>();
    }
}
