using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Infrastructure.MessageBus
{
    /// <summary>
    /// Typed messages on named topics, carried by the Xamarin.Forms MessagingCenter. A
    /// subscription waits for the next message of its type on its topic.
    /// </summary>
    public static class MessageBus
    {
        public static void Publish<T>(Topic topic, T message)
        {
            MessagingCenter.Send<object, T>(typeof(MessageBus), topic.ToString(), message);
        }

        public static class Subscribe<T>
        {
            public static Subscription<T> For(object subscriber) => new Subscription<T>(subscriber);
        }

        public class Subscription<T>
        {
            private readonly object subscriber;
            private Topic topic;

            public Subscription(object subscriber)
            {
                this.subscriber = subscriber;
            }

            public Subscription<T> Topic(Topic value)
            {
                topic = value;
                return this;
            }

            /// <summary>
            /// Completes with the next message published on the topic, then unsubscribes.
            /// </summary>
            public Task<T> ToProcess()
            {
                var completion = new TaskCompletionSource<T>();
                var key = topic.ToString();
                MessagingCenter.Subscribe<object, T>(subscriber, key, (sender, message) =>
                {
                    MessagingCenter.Unsubscribe<object, T>(subscriber, key);
                    completion.TrySetResult(message);
                });
                return completion.Task;
            }
        }
    }
}
