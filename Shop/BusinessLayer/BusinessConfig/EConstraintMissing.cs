using System;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig
{
  /// <summary>
  /// Chybejici constrainty
  /// </summary>
  public class EConstraintMissing : Exception
  {
    /// <summary>
    /// Vytvori novou exceptionu
    /// </summary> 
    public EConstraintMissing() : base() { }

    /// <summary>
    /// Vytvori novou exceptionu
    /// </summary>
    /// <param name="Message">Popis chyby</param>
    public EConstraintMissing(string Message) : base(Message) { }
  }
}
