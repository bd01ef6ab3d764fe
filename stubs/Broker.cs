// Stand-in for the message broker's client library and the broker service on the user's machine:
// instead of queueing a toast message, the broker writes what it was asked to queue to standard output.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Lenovo.Modern.ImController.ImClient.Models;

namespace Lenovo.Modern.ImController.ImClient.Models
{
    public class ContractRequest
    {
        public ContractRequest(string contractName, string commandName, string payload)
        {
            ContractName = contractName;
            CommandName = commandName;
            Payload = payload;
        }

        public string ContractName { get; }
        public string CommandName { get; }
        public string Payload { get; }
    }
}

namespace Lenovo.Modern.ImController.ImClient.Services
{
    public class BrokerRequestAgent
    {
        public Task MakeRequestAsync(ContractRequest request, object state, CancellationToken cancellationToken)
        {
            Console.WriteLine(request.ContractName + " " + request.CommandName);
            Console.WriteLine(request.Payload);
            return Task.CompletedTask;
        }
    }
}

namespace Lenovo.Modern.CoreTypes.Contracts.Messaging.v2
{
    public class MessageQueueRequest
    {
        public string Id { get; set; }
        public string AssociatedApp { get; set; }
        public string RequestingComponent { get; set; }
        public Substitution[] Resources { get; set; }
    }

    public class Substitution
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

namespace Lenovo.Modern.CoreTypes.Contracts.Messaging.v2.Commands
{
    public static class ContractConstants
    {
        public static class Get
        {
            public const string ContractName = "Messaging";
            public const string CommandNameQueueMessageAction = "QueueMessage";
        }
    }
}

namespace Lenovo.Modern.Utilities.Services
{
    public static class Serializer
    {
        public static string Serialize<T>(T value)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }
}
