// Stand-in for the phone's G-sensor (tilt sensor) SDK, a device that is not on this machine.
// Its device is the program's standard input: each line that names a ScreenOrientation is the
// sensor's new reading; other lines are ignored, and no input, or its end, leaves the reading as
// it is. A background thread reads the lines and a Windows Forms timer hands a changed reading on
// to the UI thread, where OrientationChanged is raised.
using System;
using System.IO;
using System.Threading;

namespace GSensorSDK
{
    public enum ScreenOrientation
    {
        Top,
        Bottom,
        Left,
        Right,
        FaceUp,
        FaceDown
    }

    public delegate void OrientationChangedHandler(IGSensor sender);

    public interface IGSensor
    {
    }

    public class HTCGSensor : IGSensor
    {
        private readonly object gate = new object();
        private readonly TextReader input = Console.In;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private ScreenOrientation? reading;
        private ScreenOrientation orientation;

        public event OrientationChangedHandler OrientationChanged;

        public HTCGSensor()
        {
            Thread reader = new Thread(ReadInput);
            reader.IsBackground = true;
            reader.Start();

            timer.Interval = 50;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        public ScreenOrientation Orientation
        {
            get { return orientation; }
        }

        private void ReadInput()
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (!Enum.IsDefined(typeof(ScreenOrientation), line)) continue;
                lock (gate)
                {
                    reading = (ScreenOrientation)Enum.Parse(typeof(ScreenOrientation), line);
                }
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            ScreenOrientation? next;
            lock (gate)
            {
                next = reading;
                reading = null;
            }
            if (next == null || next.Value == orientation) return;

            orientation = next.Value;
            if (OrientationChanged != null) OrientationChanged(this);
        }
    }
}
