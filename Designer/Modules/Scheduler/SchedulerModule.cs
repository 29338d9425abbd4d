/*
 * Adds a tree item for the scheduler agenda under the exchange module's item and builds the
 * agenda's page when it is requested. InitInfrastructure must run first, because CreateTreeItems
 * and the page both use the stored infrastructure. ModuleControl initialises an exchange-task
 * plug-in, lists its tasks, and lists the recorded runs from DSG_ScheduledTaskRuns. It keeps each
 * run's task, run id and result context in that row's Tag, so a double-click or the button can
 * hand them back to the plug-in to show the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Modules.Menu;
using Quaretix.InShop.Designer.Modules.Scheduler.ExchangeTasks;
using Quaretix.InShop.Modules.Scheduler;

namespace Quaretix.InShop.Designer.Modules.Scheduler
{
    /// <summary>
    /// The scheduler's agenda (tree item under the data exchange): the tasks of the exchange
    /// plug-in and the past runs of tasks, whose result it shows.
    /// </summary>
    public class SchedulerModule : DesignerModule
    {
        private DesignerInfrastructure infrastructure;
        private ModuleControl control;

        public override Guid ModuleUniqueID
        {
            get { return new Guid("{A1C4E7F2-3B58-4D9A-86E0-7F2B1C5D9E34}"); }
        }

        public override UserControl ClientInstance
        {
            get { return control; }
        }

        public override void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            this.infrastructure = infrastructure;
        }

        public override void CreateTreeItems(TreeItems treeItems)
        {
            // The third argument places the item under the exchange module's tree item. The two
            // texts come from the language table stored by InitInfrastructure.
            treeItems.Items.Add(new TreeItemInfo(ModuleUniqueID, 900220, Exchange.ExchangeModule.TREE_ITEM_ID, 100,
                infrastructure.LanguageManager.GetString(4453), infrastructure.LanguageManager.GetString(4454), null));
        }

        public override bool CreatingInstance()
        {
            // Repeated calls reuse the existing page, so its lists are loaded only once per
            // instance.
            if (control == null) control = new ModuleControl(infrastructure);
            return true;
        }

        public override bool DisposingInstance()
        {
            if (control != null) control.Dispose();
            // Clearing the field makes the next CreatingInstance build a new page with freshly
            // loaded lists.
            control = null;
            return true;
        }

    }

    /// <summary>
    /// The scheduler's page: the exchange plug-in's tasks (label, description, ready or not) and
    /// the past runs (DSG_ScheduledTaskRuns); "Zobrazit výsledek" shows the selected run's result.
    /// </summary>
    public class ModuleControl : UserControl
    {
        private readonly DesignerInfrastructure infrastructure;
        private readonly ITaskModule taskModule = new ExchangeTasksModule();
        private readonly ListView lvTasks = new ListView();
        private readonly ListView lvRuns = new ListView();
        private readonly Button btnShowResult = new Button();

        public ModuleControl(DesignerInfrastructure infrastructure)
        {
            this.infrastructure = infrastructure;
            // The plug-in is initialised before anything else calls it; LoadData at the end of
            // this constructor depends on that.
            taskModule.Init(new TaskInfrastructure(infrastructure));

            Label lblTasks = new Label();
            lblTasks.Dock = DockStyle.Top;
            lblTasks.Text = GetText(4455);
            lvTasks.Dock = DockStyle.Top;
            lvTasks.Height = 200;
            // Arguments come in pairs of text id and column width, so this call adds three
            // columns, the first titled by text 4456 and 200 pixels wide.
            Prepare(lvTasks, 4456, 200, 4457, 420, 4458, 100);
            Label lblRuns = new Label();
            lblRuns.Dock = DockStyle.Top;
            lblRuns.Text = GetText(4459);
            lvRuns.Dock = DockStyle.Fill;
            Prepare(lvRuns, 4460, 140, 4457, 420, 4461, 180);
            lvRuns.DoubleClick += (s, e) => ShowResult();
            btnShowResult.Dock = DockStyle.Bottom;
            btnShowResult.Text = GetText(4462);
            btnShowResult.Click += (s, e) => ShowResult();
            // WinForms docks the control added last first. So the button takes the bottom, the
            // tasks label and list stack at the top, the runs label follows, and lvRuns, added
            // first, fills the remaining space.
            Controls.Add(lvRuns);
            Controls.Add(lblRuns);
            Controls.Add(lvTasks);
            Controls.Add(lblTasks);
            Controls.Add(btnShowResult);
            LoadData();
        }

        private string GetText(int id)
        {
            return infrastructure.LanguageManager.GetString(id);
        }

        private void Prepare(ListView list, params int[] columns)
        {
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            for (int i = 0; i < columns.Length; i += 2) list.Columns.Add(GetText(columns[i]), columns[i + 1]);
        }

        private void LoadData()
        {
            // Task labels are requested in Czech ("cs"). The third column shows text 4463 when the
            // plug-in reports the task as prepared and 4464 otherwise.
            foreach (TaskInfo task in taskModule.getTasks("cs"))
                lvTasks.Items.Add(new ListViewItem(new[] { task.Label, task.Description, GetText(taskModule.TaskIsPrepared(task.TaskIdent) ? 4463 : 4464) }));

            using (DbDataReader reader = infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                "SELECT IDRunTask, TaskIdent, Str1, Str2, Num1, Num2, Num3, RunDate, ResultContext FROM DSG_ScheduledTaskRuns ORDER BY RunDate DESC"))
            {
                while (reader.Read())
                {
                    ScheduledTask task = new ScheduledTask();
                    task.TaskIdent = reader.GetString(1);
                    task.Str1 = reader.IsDBNull(2) ? null : reader.GetString(2);
                    task.Str2 = reader.IsDBNull(3) ? null : reader.GetString(3);
                    // A NULL number becomes int.MinValue, the value TaskBase uses for a number
                    // that was not set.
                    task.Num1 = reader.IsDBNull(4) ? int.MinValue : reader.GetInt32(4);
                    task.Num2 = reader.IsDBNull(5) ? int.MinValue : reader.GetInt32(5);
                    task.Num3 = reader.IsDBNull(6) ? int.MinValue : reader.GetInt32(6);
                    // NULL becomes an empty string, so both the list column and the cast in
                    // ShowResult get a string.
                    string context = reader.IsDBNull(8) ? string.Empty : reader.GetString(8);
                    ListViewItem item = new ListViewItem(new[] { reader.GetDateTime(7).ToString("g"), DescribeRun(task), context });
                    // ShowResult reads this array back by position: the task, then the run id,
                    // then the context.
                    item.Tag = new object[] { task, reader.GetInt32(0), context };
                    lvRuns.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// If the plug-in throws, the exception is logged and the task's identifier is shown
        /// instead, so one bad run does not stop the list from loading.
        /// </summary>
        private string DescribeRun(ScheduledTask task)
        {
            try
            {
                return taskModule.getTaskDescription(task);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, infrastructure);
                return task.TaskIdent;
            }
        }

        /// <summary>
        /// The selected run's result, as the plug-in shows it.
        /// </summary>
        private void ShowResult()
        {
            // MultiSelect is off, so at most one row is selected; with none selected, the call
            // does nothing.
            if (lvRuns.SelectedItems.Count == 0) return;
            object[] run = (object[])lvRuns.SelectedItems[0].Tag;
            try
            {
                taskModule.ShowTaskRunResult((ScheduledTask)run[0], (int)run[1], (string)run[2]);
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so a failing plug-in does not raise an
                // exception out of the click or double-click handler.
                ProtocolSender.Instance.LogException(ex, infrastructure);
            }
        }
    }
}
