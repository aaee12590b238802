/*
 * Tests DescriptorsProvider against a stub accessor that builds short descriptors, records each
 * lookup and can run a hook in the middle of a lookup. The tests cover short lookup, batch
 * grouping by system including an empty system, cancellation between batch lookups, and the
 * full-form fallback.
 */
using Reliable.BusinessDomains.SystemObjectProperties;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Reliable.BusinessDomains.Descriptors.Tests
{
  public class DescriptorsProviderTests
  {
    private class Identity : ISystemObjectIdentity
    {
      public int SystemId { get; set; }
      public string Mnemonic { get; set; }
    }

    private class Accessor : IDescriptorsAccessor
    {
      public string Full;
      public List<string> Lookups = new List<string>();
      /// <summary>
      /// Runs inside each short lookup, after the lookup is recorded. The cancellation test uses it
      /// to cancel the token partway through the batch.
      /// </summary>
      public Action OnLookup = () => { };

      public string GetDescriptor(ISystemObjectIdentity systemObject) => GetDescriptor(systemObject.SystemId, systemObject.Mnemonic);

      public string GetDescriptor(int systemId, string mnemonic)
      {
        Lookups.Add(mnemonic);
        OnLookup();
        // For system 3 and mnemonic A1 this gives d3A1, the value the short-form test expects.
        return $"d{systemId}{mnemonic}";
      }

      public string GetFullDescriptor(ISystemObjectIdentity systemObject) => Full;
    }

    private static readonly Identity A1 = new Identity { SystemId = 3, Mnemonic = "A1" };

    [Fact]
    public void GetDescriptor_ReadsShortDescriptor()
    {
      Assert.Equal("d3A1", new DescriptorsProvider(new Accessor()).GetDescriptor(A1));
    }

    [Fact]
    public async Task GetDescriptorsForObjects_GroupsBySystem_KeepsEmptySystem()
    {
      var mnemonics = new Dictionary<int, ISet<string>> { [1] = new HashSet<string> { "A", "B" }, [2] = new HashSet<string>() };
      var result = await new DescriptorsProvider(new Accessor()).GetDescriptorsForObjects(mnemonics, CancellationToken.None);
      Assert.Equal(new Dictionary<string, string> { ["A"] = "d1A", ["B"] = "d1B" }, result[1]);
      // System 2 has no mnemonics, yet it must still appear in the result with an empty map.
      Assert.Empty(result[2]);
    }

    [Fact]
    public async Task GetDescriptorsForObjects_CancelledDuringLookup_StopsBatch()
    {
      var source = new CancellationTokenSource();
      var accessor = new Accessor { OnLookup = source.Cancel };
      // SortedSet fixes the order as A, then B, so cancellation fires during the lookup of A. The
      // single recorded lookup shows the provider stopped before B.
      var mnemonics = new Dictionary<int, ISet<string>> { [1] = new SortedSet<string> { "A", "B" } };
      await Assert.ThrowsAnyAsync<OperationCanceledException>(() => new DescriptorsProvider(accessor).GetDescriptorsForObjects(mnemonics, source.Token));
      Assert.Equal(new[] { "A" }, accessor.Lookups);
    }

    [Theory]
    [InlineData("full", "full")]
    [InlineData(null, "3/A1")]
    [InlineData("", "3/A1")]
    public async Task GetFullDescriptorAsync_FallsBackWhenMissing(string full, string expected)
    {
      var provider = new DescriptorsProvider(new Accessor { Full = full });
      Assert.Equal(expected, await provider.GetFullDescriptorAsync(A1, CancellationToken.None));
    }
  }
}
