namespace Reliable.BusinessDomains.SystemObjectProperties
{
  /// <summary>
  /// Идентификатор объекта модели
  /// </summary>
  public interface ISystemObjectIdentity
  {
    /// <summary>
    /// Id системы
    /// </summary>
    int SystemId { get; }

    /// <summary>
    /// Мнемоника объекта модели
    /// </summary>
    string Mnemonic { get; }
  }
}
