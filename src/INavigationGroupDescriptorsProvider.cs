using Reliable.BusinessDomains.SystemObjectProperties;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Reliable.BusinessDomains.NavigationGroups
{
  /// <summary>
  /// Интерфейс получения дескрипторов объектов модели
  /// </summary>
  public interface INavigationGroupDescriptorsProvider
  {
    /// <summary>
    /// Дескриптор объекта модели. Краткая форма
    /// </summary>
    /// <param name="systemObject">Объект модели</param>
    /// <returns>Дескриптор</returns>
    string GetDescriptor(ISystemObjectIdentity systemObject);

    /// <summary>
    /// Дескрипторы объектов модели. Краткая форма
    /// </summary>
    /// <param name="systemObjectMnemonics">Мнемоники объектов модели по Id системы</param>
    /// <param name="token">Токен отмены</param>
    /// <returns>Дескрипторы по мнемонике объекта модели, по Id системы</returns>
    Task<IReadOnlyDictionary<int, IReadOnlyDictionary<string, string>>> GetDescriptorsForObjects(IReadOnlyDictionary<int, ISet<string>> systemObjectMnemonics, CancellationToken token);

    /// <summary>
    /// Дескриптор объекта модели. Полная форма
    /// </summary>
    /// <param name="systemObject">Объект модели</param>
    /// <param name="token">Токен отмены</param>
    /// <returns>Дескриптор, а если его нет, "Id системы/мнемоника"</returns>
    Task<string> GetFullDescriptorAsync(ISystemObjectIdentity systemObject, CancellationToken token);
  }
}
