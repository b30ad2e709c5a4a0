namespace DraveLio.Extension.Utilities.Commands
{
    using System.Windows.Input;

    /// <summary>
    /// Holds a shared routed command. The gesture collection is empty, so no key or mouse gesture
    /// triggers it.
    /// </summary>
    public class CmdSelectLeftSensor
    {
        //---------------READ ONLY PROPERTIES

        /// <summary>
        /// Command allow to switch to primary sensor
        /// </summary>
        public static RoutedUICommand SelectLeftSensorCommand
        {
            get { return m_selectLeftSensor; }
        }

        private static RoutedUICommand m_selectLeftSensor;
        /// <summary>
        /// for auto initialisation 
        /// </summary>
        static CmdSelectLeftSensor()
        {
            InputGestureCollection inputs = new InputGestureCollection();
            // Create the UI Command using the InputGestureCollection 
            // previously created. 
            m_selectLeftSensor = new RoutedUICommand(
                "Select the primary sensor",
                "SelectLeftSensorCommand",
                typeof(CmdSelectLeftSensor),
                inputs
            );
        }
    }

    /// <summary>
    /// Routed command for the right sensor. Like the left one, it has no input gestures.
    /// </summary>
    public class CmdSelectRightSensor
    {
        //---------------READ ONLY PROPERTIES

        /// <summary>
        /// Command allow to switch to the right sensor
        /// </summary>
        public static RoutedUICommand SelectRightSensorCommand
        {
            get { return m_selectRightSensor; }
        }

        private static RoutedUICommand m_selectRightSensor;
        /// <summary>
        /// for auto initialisation 
        /// </summary>
        static CmdSelectRightSensor()
        {
            InputGestureCollection inputs = new InputGestureCollection();
            // Create the UI Command using the InputGestureCollection 
            // previously created. 
            m_selectRightSensor = new RoutedUICommand(
                "Select the primary sensor",
                "SelectRightSensorCommand",
                typeof(CmdSelectRightSensor),
                inputs
            );
        }
    }

}
