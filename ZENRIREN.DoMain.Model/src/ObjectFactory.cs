using System;
using StructureMap;

namespace ZENRIREN.DoMain.Model
{
    /// <summary>
    /// The static holder of the program's StructureMap container, standing where StructureMap's old
    /// ObjectFactory facade stood (StructureMap 4 no longer has one). BootStrapper fills it when the
    /// program starts; the model takes its services from it.
    /// </summary>
    public static class ObjectFactory
    {
        private static IContainer _container = new Container();

        /// <summary>
        /// Replaces the container with one built from the given registrations.
        /// </summary>
        public static void Initialize(Action<ConfigurationExpression> action)
        {
            _container = new Container(action);
        }

        public static T GetInstance<T>()
        {
            return _container.GetInstance<T>();
        }
    }
}
