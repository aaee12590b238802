using Reliable.BusinessDomains.SystemObjectProperties;

namespace Reliable.BusinessDomains.Descriptors
{
  /// <summary>
  /// Интерфейс доступа к дескрипторам
  /// </summary>
  public interface IDescriptorsAccessor
  {
    /// <summary>
    /// Дескриптор объекта модели. Краткая форма
    /// </summary>
    /// <param name="systemObject">Объект модели</param>
    /// <returns>Дескриптор</returns>
    string GetDescriptor(ISystemObjectIdentity systemObject);

    /// <summary>
    /// Дескриптор объекта модели. Краткая форма
    /// </summary>
    /// <param name="systemId">Id системы</param>
    /// <param name="mnemonic">Мнемоника объекта модели</param>
    /// <returns>Дескриптор</returns>
    string GetDescriptor(int systemId, string mnemonic);

    /// <summary>
    /// Дескриптор объекта модели. Полная форма
    /// </summary>
    /// <param name="systemObject">Объект модели</param>
    /// <returns>Дескриптор</returns>
    string GetFullDescriptor(ISystemObjectIdentity systemObject);

  }
}
