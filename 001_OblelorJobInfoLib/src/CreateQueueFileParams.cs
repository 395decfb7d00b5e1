/*
 * Holds the inputs for building a queue file: pairing data, two machine directories, the pair
 * number, full path names and two switches for what to create.
 */
namespace Oblelor.JobInfoLib
{
    using Oblelor.McLibs;

    public class CreateQueueFileParams
    {
        public PairingFile Pinfo;
        public OblelorMachineDir[] MachineDir = new OblelorMachineDir[2]; // 0 なら window verの移管ディレクトリ　1 なら unix ver

        public int PairNo;

        // フルパス
        public string JobName;
        public string DfrName;
        public string QueueName;
        public string ComRecipeDir;
        public string QueueDir;

        public bool CreateTextStamp;
        public bool CreatePlottingQueue;
    }
}
