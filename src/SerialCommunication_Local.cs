/*
 * Passes a port name and main form unchanged to the SerialCommunication base constructor.
 */
namespace OptiStore
{
    public class SerialCommunication_Local : SerialCommunication
    {
        public SerialCommunication_Local(string portName, MainForm mainWindow) :
            base(portName, mainWindow)
        {
        }
    }
}
