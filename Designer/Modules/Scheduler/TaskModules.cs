using System;
using System.Collections.Generic;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Modules.Scheduler
{
    /// <summary>
    /// A plug-in of the scheduler: the tasks it offers, their descriptions, the titles of their
    /// steps, whether a task can run, and the result of a past run. Init comes first.
    /// </summary>
    public interface ITaskModule
    {
        void Init(TaskInfrastructure infrastructure);

        List<TaskInfo> getTasks(string LangCode);

        string getTaskDescription(TaskBase task);

        string translateTaskAction(TaskBase task, string action);

        string translateTaskAction(string taskIdent, string action);

        void ShowTaskRunResult(ScheduledTask task, int IDRunTask, string ResultContext);

        bool TaskIsPrepared(string taskIdent);
    }

    /// <summary>
    /// A task's identifier and its parameters, whose meaning is the task's own; a number that
    /// was not set is int.MinValue.
    /// </summary>
    public class TaskBase
    {
        public TaskBase()
        {
            Num1 = Num2 = Num3 = int.MinValue;
        }

        /// <summary>
        /// A copy of the task's identifier and parameters.
        /// </summary>
        public TaskBase(TaskBase task)
        {
            TaskIdent = task.TaskIdent;
            Str1 = task.Str1;
            Str2 = task.Str2;
            Num1 = task.Num1;
            Num2 = task.Num2;
            Num3 = task.Num3;
        }

        public string TaskIdent { get; set; }

        public string Str1 { get; set; }

        public string Str2 { get; set; }

        public int Num1 { get; set; }

        public int Num2 { get; set; }

        public int Num3 { get; set; }
    }

    /// <summary>
    /// A task as the scheduler ran it (DSG_ScheduledTaskRuns).
    /// </summary>
    public class ScheduledTask : TaskBase
    {
    }

    /// <summary>
    /// A task that a plug-in offers: its label, description and the control that edits its
    /// parameters (null: none).
    /// </summary>
    public class TaskInfo
    {
        public TaskInfo(string taskIdent)
        {
            TaskIdent = taskIdent;
        }

        public TaskInfo(string taskIdent, Type editControlType) : this(taskIdent)
        {
            EditControlType = editControlType;
        }

        public string TaskIdent { get; private set; }

        public string Label { get; set; }

        public string Description { get; set; }

        public Type EditControlType { get; set; }
    }

    /// <summary>
    /// Settings of the report task.
    /// </summary>
    public class ESReportTaskSetting
    {
        public enum PeriodEnum
        {
            Day,
            Week,
            Month
        }
    }

    /// <summary>
    /// The designer's texts as the scheduler's plug-ins read them, in a chosen language. The
    /// designer's text table is Czech; SelectLanguage records the language asked for.
    /// </summary>
    public class TaskLanguageManager : LanguageManager
    {
        /// <summary>
        /// A language of the texts.
        /// </summary>
        public class TaskLanguage
        {
            public string LanguageCode { get; set; }
        }

        public TaskLanguageManager() : base(DesignerTextTable.strings, XMLFeedsTextTable.strings)
        {
        }

        /// <summary>
        /// Null until a language is selected.
        /// </summary>
        public TaskLanguage SelectedLanguage { get; private set; }

        public void SelectLanguage(string languageCode)
        {
            SelectedLanguage = new TaskLanguage { LanguageCode = languageCode };
        }
    }

    /// <summary>
    /// What the scheduler hands its plug-ins: the texts and the designer's infrastructure.
    /// </summary>
    public class TaskInfrastructure
    {
        private readonly DesignerInfrastructure designerInfrastructure;

        public TaskInfrastructure(DesignerInfrastructure designerInfrastructure)
        {
            this.designerInfrastructure = designerInfrastructure;
            LanguageManager = new TaskLanguageManager();
        }

        public TaskLanguageManager LanguageManager { get; private set; }

        public DesignerInfrastructure createDesignerInfrastructure()
        {
            return designerInfrastructure;
        }
    }
}
