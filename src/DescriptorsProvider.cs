/*
 * Serves short and full descriptor strings for system objects by passing each lookup to the
 * accessor given at construction, which is the only state held. The single lookup runs
 * synchronously. The batch lookup and the full lookup wrap the synchronous accessor calls in
 * tasks. The batch builds a map of system id to mnemonic to descriptor. The full lookup falls back
 * to "systemId/mnemonic" when the accessor returns null or empty.
 */
using Reliable.BusinessDomains.NavigationGroups;
using Reliable.BusinessDomains.SystemObjectProperties;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Reliable.BusinessDomains.Descriptors
{
  /// <inheritdoc cref="INavigationGroupDescriptorsProvider"/>
  public class DescriptorsProvider : INavigationGroupDescriptorsProvider
  {
    private readonly IDescriptorsAccessor descriptorsAccessor;

    /// <summary>
    /// Инициализация класса <see cref="DescriptorsProvider"/>
    /// </summary>
    /// <param name="descriptorsAccessor">Бизнес домен(для консистентности с остальными сервисами)</param>
    public DescriptorsProvider(IDescriptorsAccessor descriptorsAccessor)
    {
      this.descriptorsAccessor = descriptorsAccessor;
    }

    /// <inheritdoc cref="INavigationGroupDescriptorsProvider.GetDescriptor(ISystemObjectIdentity)"/>
    public string GetDescriptor(ISystemObjectIdentity systemObject)
    {
      return descriptorsAccessor.GetDescriptor(systemObject);
    }

    /// <inheritdoc cref="INavigationGroupDescriptorsProvider.GetDescriptorsForObjects(IReadOnlyDictionary{int, ISet{string}}, CancellationToken)"/>
    public Task<IReadOnlyDictionary<int, IReadOnlyDictionary<string, string>>> GetDescriptorsForObjects(IReadOnlyDictionary<int, ISet<string>> systemObjectMnemonics, CancellationToken token)
    {
      // The task is created cold and runs only after Start below. The token is checked only inside
      // the loop, not passed to the task.
      var task = new Task<IReadOnlyDictionary<int, IReadOnlyDictionary<string, string>>>(() =>
      {
        var result = new Dictionary<int, IReadOnlyDictionary<string, string>>();
        // An empty input gives an empty result. Every key gets an entry, even one with an empty
        // mnemonic set.
        foreach (var systemId in systemObjectMnemonics.Keys)
        {
          var descriptors = new Dictionary<string, string>();

          foreach (var mnemonic in systemObjectMnemonics[systemId])
          {
            descriptors[mnemonic] = descriptorsAccessor.GetDescriptor(systemId, mnemonic);
            // Checked after each lookup, so one accessor call still completes before cancellation
            // is seen.
            token.ThrowIfCancellationRequested();
          }

          result[systemId] = descriptors;
        }

        return result;
      });
      task.Start();
      return task;
    }

    /// <inheritdoc cref="INavigationGroupDescriptorsProvider.GetFullDescriptorAsync(ISystemObjectIdentity, CancellationToken)"/>
    public Task<string> GetFullDescriptorAsync(ISystemObjectIdentity systemObject, CancellationToken token)
    {
      return Task.Run(() =>
      {
        var descriptor = descriptorsAccessor.GetFullDescriptor(systemObject);
        // Example: system id 5 with mnemonic "Pump" and an empty full descriptor yields "5/Pump".
        if (string.IsNullOrEmpty(descriptor))
        {
          descriptor = $"{systemObject.SystemId}/{systemObject.Mnemonic}";
        }

        return descriptor;
      }, token);
    }
  }
}
