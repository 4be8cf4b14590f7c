// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.Collections.Concurrent;
using System.Reflection;
using Jalbeno.Framework.Exceptions;

namespace Jalbeno.Framework.ServiceProxy;

// Finds the implementation of a service contract in the data service assembly, by interface.
// One instance per contract lives for the life of the process.
internal static class ServiceImplementations
{
    private const string c_assemblyName = "Jalbeno.DataService";

    private static readonly ConcurrentDictionary<Type, object> s_services = new();

    public static object Get(Type contract) => s_services.GetOrAdd(contract, Create);

    private static object Create(Type contract)
    {
        var types = Assembly.Load(c_assemblyName).GetTypes()
            .Where(t => t.IsClass && t.IsPublic && !t.IsAbstract && contract.IsAssignableFrom(t))
            .ToList();
        if (types.Count != 1)
        {
            throw new ServiceProxyException($"{c_assemblyName} holds {types.Count} implementations of {contract.FullName}; one is needed.");
        }
        return Activator.CreateInstance(types[0]);
    }
}
