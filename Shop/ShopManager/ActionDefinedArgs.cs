/*
 * Event data pairing an action name with a flag saying whether that action is defined.
 */
namespace Quaretix.InShop.ShopManager
{
public class ActionDefinedArgs : System.EventArgs
{
public string ActionName = string.Empty;

public bool IsDefined; // = false

// ctor
public ActionDefinedArgs(string actName, bool isDef) {
ActionName = actName;
IsDefined = isDef;
}

/// <summary>
/// Leaves ActionName empty and IsDefined false.
/// </summary>
public ActionDefinedArgs() {
}
}
}
