/*
 * Queues a toast message request through a broker and fills a battery-time placeholder with the
 * first command-line argument. The argument becomes a substitution resource on a
 * MessageQueueRequest. That request is serialized into a ContractRequest and sent with a
 * cancellation token that expires after 300 seconds. An optional second argument replaces the
 * associated app and switches the message id. Main blocks until the send finishes and discards any
 * exception, so failures end the process silently.
 */
using System;
using System.Collections.Generic;
using Lenovo.Modern.ImController.ImClient.Services;
using Lenovo.Modern.ImController.ImClient.Models;
using Lenovo.Modern.CoreTypes.Contracts.Messaging.v2;
using Lenovo.Modern.Utilities.Services;
using System.Threading;
using System.Threading.Tasks;
using Lenovo.Modern.CoreTypes.Contracts.Messaging.v2.Commands;

namespace ShowBatteryLowToastNotification
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // With no arguments there is no battery time to show, so nothing is sent.
                if (args.Length == 0) {
                    return;
                }
                string BatteryTime =args[0];
                String strMsgId = "EE33EA19-0A95-415F-965A-72D862CE9CF1";
                String strAssociateAppId = "E046963F.LenovoCompanion_k1h2ywk1493x8";
                // A second argument equal to the default app id keeps both defaults, while any
                // other value changes the app and the message id together.
                if (args.Length>1 && strAssociateAppId!= args[1])
                {
                    strAssociateAppId = args[1];
                    strMsgId = "FD589529-5E76-4A19-A051-70E9FE9F40D3";
                }
                
                    List<Substitution> substitutions = new List<Substitution>
                {
                    new Substitution
                    {
                        // The broker replaces this key with the first argument exactly as it was
                        // passed in.
                        Key = "%_BATTERY_TIME_WARNING_%",
                        Value = BatteryTime
                    }
                };
                // Wait blocks Main until the request completes or the token cancels, and any
                // failure inside arrives here wrapped and is swallowed by the catch below.
                Task.Run(async () =>
                			{
                				BrokerRequestAgent brokerAgent = new BrokerRequestAgent();

                				// Disposing the token source after the await ends the 300-second
                				// timeout along with the request.
                				using (CancellationTokenSource cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(300.0)))
                                {
                                    MessageQueueRequest request = new MessageQueueRequest
                                    {
                                        Id = strMsgId,
                                        AssociatedApp = strAssociateAppId,
                                        RequestingComponent = "LenovoBatteryGaugePackage",
                                        Resources = substitutions.ToArray()
                                    };
                                    var message = new ContractRequest(ContractConstants.Get.ContractName, ContractConstants.Get.CommandNameQueueMessageAction, Serializer.Serialize(request));
                                    await brokerAgent.MakeRequestAsync(message, null, cancellationTokenSource.Token);
                                }
                			}).Wait();
            }
            catch (Exception)
            {

            }
        }
    }
}
