/*
 * Describes one evolo component by device address and evoloComponentType. Both are fixed by the
 * constructor and have no setters, so they stay the same for the object's lifetime. DisplayName
 * and Comment are optional labels that stay null until set.
 */
namespace renrara.evoloAlliance.exos.Objects
{
    public class evoloComponent
    {


        private string _DeviceAddress;

        private evoloComponentType _ComponentPointType;
        private string _DisplayName;
        private string _Comment;

        /// <summary>
        /// No checks run here: a null address or evoloComponentType.Undefined is stored as given.
        /// </summary>
        public evoloComponent(string DeviceAddress, evoloComponentType ComponentType)
        {
            _DeviceAddress = DeviceAddress;
            _ComponentPointType = ComponentType;
        }

        public string DeviceAddress
        {
            get
            {
                return _DeviceAddress;
            }

        }

        public evoloComponentType ComponentType
        {
            get
            {
                return _ComponentPointType;
            }
        }

        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                _Comment = value;
            }
        }
    }

}
