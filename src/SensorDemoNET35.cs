/*
 * Starts the Windows Forms message loop on a new SensorDemo form and declares a two-state Power
 * enum.
 */
using System;
using System.Media;
using System.Windows.Forms;
using SensorDemoNET35.Properties;
using GSensorSDK;

namespace SensorDemoNET35
{
    public enum Power { Off, On };

    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Application.Run(new SensorDemo());
        }
    }
}
