// Stand-in for the MvvmCross 4 Messenger plugin: messages, subscription tokens and the hub.
// A Weak subscription lives as long as its token (the hub holds the action weakly, the token
// holds it strongly); a Strong one until it is unsubscribed. Publish delivers on the caller's thread.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Messenger
{
    /// <summary>
    /// Subscriptions are grouped by the generic message type and keyed by a new Guid. Publish
    /// copies that type's entries under the lock and calls each action outside it, removing any
    /// entry whose weak action has been collected. Both the token's dispose action and Unsubscribe
    /// remove an entry by that Guid.
    /// </summary>
    public enum MvxReference
    {
        Weak,
        Strong
    }

    public abstract class MvxMessage
    {
        #region Constructor

        protected MvxMessage(object sender)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            Sender = sender;
        }

        #endregion

        #region Properties

        public object Sender { get; private set; }

        #endregion
    }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        #region Fields

        private readonly Action _dispose;
        private readonly object _keepAlive;

        #endregion

        #region Constructor

        public MvxSubscriptionToken(Guid id, Action dispose, object keepAlive)
        {
            Id = id;
            _dispose = dispose;
            _keepAlive = keepAlive;
        }

        #endregion

        #region Properties

        public Guid Id { get; private set; }

        #endregion

        #region Methods

        public void Dispose()
        {
            _dispose();
        }

        #endregion
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        #region Fields

        private readonly object _lock = new object();
        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        #endregion

        #region Methods

        /// <summary>
        /// The tag is ignored in this stub, whereas MvvmCross's hub stores it with the subscription
        /// for its tag-based counts and purges.
        /// </summary>
        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            if (deliveryAction == null)
            {
                throw new ArgumentNullException("deliveryAction");
            }
            var subscription = new Subscription(deliveryAction, reference);
            lock (_lock)
            {
                Dictionary<Guid, Subscription> forType;
                if (!_subscriptions.TryGetValue(typeof(TMessage), out forType))
                {
                    forType = new Dictionary<Guid, Subscription>();
                    _subscriptions[typeof(TMessage)] = forType;
                }
                forType[subscription.Id] = subscription;
            }
            return new MvxSubscriptionToken(subscription.Id, () => Remove(typeof(TMessage), subscription.Id), deliveryAction);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage
        {
            Remove(typeof(TMessage), subscriptionToken.Id);
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            List<Subscription> targets;
            lock (_lock)
            {
                Dictionary<Guid, Subscription> forType;
                if (!_subscriptions.TryGetValue(typeof(TMessage), out forType))
                {
                    return;
                }
                targets = forType.Values.ToList();
            }
            foreach (var subscription in targets)
            {
                var action = subscription.Action as Action<TMessage>;
                if (action == null)
                {
                    Remove(typeof(TMessage), subscription.Id);
                    continue;
                }
                action(message);
            }
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (_lock)
            {
                Dictionary<Guid, Subscription> forType;
                if (_subscriptions.TryGetValue(messageType, out forType))
                {
                    forType.Remove(id);
                }
            }
        }

        #endregion

        #region Subscription

        private class Subscription
        {
            private readonly Delegate _strong;
            private readonly WeakReference<Delegate> _weak;

            public Subscription(Delegate action, MvxReference reference)
            {
                Id = Guid.NewGuid();
                if (reference == MvxReference.Strong)
                {
                    _strong = action;
                }
                else
                {
                    _weak = new WeakReference<Delegate>(action);
                }
            }

            public Guid Id { get; private set; }

            public Delegate Action
            {
                get
                {
                    Delegate action;
                    if (_strong != null)
                    {
                        return _strong;
                    }
                    return _weak.TryGetTarget(out action) ? action : null;
                }
            }
        }

        #endregion
    }

    public class PluginLoader : IMvxPluginLoader
    {
        #region Fields

        private static readonly PluginLoader _instance = new PluginLoader();

        #endregion

        #region Properties

        public static PluginLoader Instance
        {
            get { return _instance; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers a hub only when none is registered yet, so a second call keeps the first hub
        /// and its subscriptions.
        /// </summary>
        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxMessenger>())
            {
                Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            }
        }

        #endregion
    }
}
