/*
 * Part of the STAND-IN extender server. Mono's duplex client takes a message as the reply only
 * under the operation's reply action, while Mono's server sends a declared fault under the
 * FaultContract's action; this handler sends it again under the reply action.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace ExtenderServer
{
    public class FaultReplyBehavior : IServiceBehavior, IErrorHandler
    {
        public void AddBindingParameters(ServiceDescription description, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase host)
        {
            foreach (ChannelDispatcher dispatcher in host.ChannelDispatchers)
            {
                dispatcher.ErrorHandlers.Add(this);
            }
        }

        public void Validate(ServiceDescription description, ServiceHostBase host)
        {
        }

        public bool HandleError(Exception error)
        {
            return false;
        }

        /// <summary>
        /// Rebuilds a FaultException's code, reason and detail under the request's action + "Response".
        /// </summary>
        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            var declared = error as FaultException;
            if (declared != null)
            {
                fault = Message.CreateMessage(version, declared.CreateMessageFault(), OperationContext.Current.IncomingMessageHeaders.Action + "Response");
            }
        }
    }
}
