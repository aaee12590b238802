/*
 * Wires a dictionary-backed accessor into DescriptorsProvider and prints short, full and batched
 * descriptors for sample objects. Async provider calls are waited on by blocking on Result.
 */
using Reliable.BusinessDomains.Descriptors;
using Reliable.BusinessDomains.SystemObjectProperties;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Example
{
  public class SystemObject : ISystemObjectIdentity
  {
    public int SystemId { get; set; }
    public string Mnemonic { get; set; }
  }

  public class InMemoryAccessor : IDescriptorsAccessor
  {
    /// <summary>
    /// Both maps are keyed by the pair of system id and mnemonic. Short backs the short form and
    /// Full backs the full form, and a pair missing from a map reads as null.
    /// </summary>
    public Dictionary<(int, string), string> Short = new Dictionary<(int, string), string>();
    public Dictionary<(int, string), string> Full = new Dictionary<(int, string), string>();

    public string GetDescriptor(ISystemObjectIdentity systemObject) => GetDescriptor(systemObject.SystemId, systemObject.Mnemonic);
    public string GetDescriptor(int systemId, string mnemonic) => Short.GetValueOrDefault((systemId, mnemonic));
    /// <summary>
    /// Reads only Full, so an object that has just a short entry yields null here.
    /// </summary>
    public string GetFullDescriptor(ISystemObjectIdentity systemObject) => Full.GetValueOrDefault((systemObject.SystemId, systemObject.Mnemonic));
  }

  public static class Program
  {
    public static void Main()
    {
      var accessor = new InMemoryAccessor();
      accessor.Short[(1, "PUMP")] = "Pump"; accessor.Full[(1, "PUMP")] = "Station / Pump";
      // Only PUMP gets a full entry, so A1 goes through the provider's full-form path with no
      // stored value.
      accessor.Short[(1, "VALVE")] = "Valve"; accessor.Short[(3, "A1")] = "Sensor";
      var provider = new DescriptorsProvider(accessor);
      foreach (var systemObject in new[] { new SystemObject { SystemId = 1, Mnemonic = "PUMP" }, new SystemObject { SystemId = 3, Mnemonic = "A1" } })
      {
        Console.WriteLine($"short {systemObject.SystemId}/{systemObject.Mnemonic}: {provider.GetDescriptor(systemObject)}");
        Console.WriteLine($"full {systemObject.SystemId}/{systemObject.Mnemonic}: {provider.GetFullDescriptorAsync(systemObject, CancellationToken.None).Result}");
      }

      // Requests PUMP and VALVE for system 1 and A1 for system 3 in one call. The result is nested
      // by system id, then by mnemonic.
      var batch = new Dictionary<int, ISet<string>> { [1] = new HashSet<string> { "PUMP", "VALVE" }, [3] = new HashSet<string> { "A1" } };
      foreach (var system in provider.GetDescriptorsForObjects(batch, CancellationToken.None).Result)
      {
        foreach (var pair in system.Value)
        {
          Console.WriteLine($"batch {system.Key}/{pair.Key}: {pair.Value}");
        }
      }
    }
  }
}
