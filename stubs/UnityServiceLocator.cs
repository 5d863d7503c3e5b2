// Stand-in for Unity's service-locator adapter, which the served Unity package does not hold:
// each look-up is handed on to the container.
namespace Microsoft.Practices.Unity
{
    using System;
    using System.Collections.Generic;
    using CommonServiceLocator;
    using global::Unity;

    /// <summary>
    /// Service locator backed by a Unity container.
    /// </summary>
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnityServiceLocator"/> class.
        /// </summary>
        public UnityServiceLocator(IUnityContainer container)
        {
            this._container = container;
        }

        /// <inheritdoc/>
        protected override object DoGetInstance(Type serviceType, string key)
        {
            return this._container.Resolve(serviceType, key);
        }

        /// <inheritdoc/>
        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return this._container.ResolveAll(serviceType);
        }
    }
}
