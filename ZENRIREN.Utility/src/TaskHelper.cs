/*
 * Factory builds a new TaskFactory, with a new scheduler given the processor count, on every read.
 */
using System.Threading.Tasks;

namespace ZENRIREN.Utility
{
    public class TaskHelper
    {
        public static TaskFactory Factory
            =>
                new TaskFactory(
                    new LimitedConcurrencyLevelTaskScheduler(System.Environment.ProcessorCount));
    }
}
