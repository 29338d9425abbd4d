using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules.Scheduler
{
    // The controls that edit the parameters of the exchange tasks, as ExchangeTasksModule names
    // them for the scheduler (TaskInfo.EditControlType). The scheduler's agenda lists the tasks
    // and their runs and edits no task, so the controls are empty.

    /// <summary>
    /// Edits a RefreshOrders task.
    /// </summary>
    public class RefreshOrdersTaskEdit : UserControl
    {
    }

    /// <summary>
    /// Edits a Money S5 exchange task.
    /// </summary>
    public class MoneyS5TaskEdit : UserControl
    {
    }

    /// <summary>
    /// Edits an exchange task of an accounting program (Money, Pohoda).
    /// </summary>
    public class BaseESTaskEdit : UserControl
    {
    }

    /// <summary>
    /// Edits a ClearExchangeData task.
    /// </summary>
    public class ClearExchangeDataTaskEdit : UserControl
    {
    }

    /// <summary>
    /// Edits an ESReport task.
    /// </summary>
    public class ESReportTaskEdit : UserControl
    {
    }
}
