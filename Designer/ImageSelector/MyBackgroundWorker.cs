/*
 * Adds an untyped Tag slot to BackgroundWorker, letting each worker carry one caller-chosen
 * object.
 */
namespace Quaretix.InShop.Designer.ImageSelector
{
    public class MyBackgroundWorker: System.ComponentModel.BackgroundWorker
    {
        private object tag;

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
    }
}
