// Stand-in only (no Unity IAP type): the billing store behind UnityPurchasing. Initialising answers
// OnInitialized on the next frame with the builder's products, all available at "$0.99" (the project
// passes no prices through the builder), or OnInitializeFailed(NoProductsAvailable) when it has none.
// Every InitiatePurchase answers unpaid on the next frame (OnPurchaseFailed UserCancelled), every restore
// answers false, and no product has a receipt. Only a test's own ApproveNextPurchase() makes the next
// purchase reach ProcessPurchase, with a receipt no CrossPlatformValidator accepts. Work is run at the
// start of a frame (Engine.FrameStarted) and forgotten when Engine.Reset runs. Printed as "[IAP] ...".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public static class StandInStore
    {
        private static readonly List<Action> nextFrame = new List<Action>();
        private static bool hooked;
        private static float lastTime;
        private static int lastFrame;
        private static string lastDataPath;
        private static bool approveNext;
        private static int transactions;

        // Only tests call this: the next InitiatePurchase is paid and reaches ProcessPurchase with an
        // unsigned receipt, so the project's own receipt validation decides what happens.
        public static void ApproveNextPurchase()
        {
            Sync();
            approveNext = true;
            Print("the next purchase will be approved (test)");
        }

        internal static string StoreName
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        return "GooglePlay";
                    case RuntimePlatform.IPhonePlayer:
                    case RuntimePlatform.OSXPlayer:
                        return "AppleAppStore";
                }
                return null;
            }
        }

        internal static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Sync();
            var products = builder.products
                .Select(d => new Product(d, new ProductMetadata("$0.99", d.id, "", "USD", 0.99m)) { availableToPurchase = true })
                .ToArray();
            Print("Initialize " + products.Length + " products: " + string.Join(", ", products.Select(p => p.definition.id + " (" + p.definition.storeSpecificId + ")")));
            NextFrame(() =>
            {
                if (products.Length == 0)
                {
                    Print("OnInitializeFailed NoProductsAvailable");
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                    return;
                }
                Print("OnInitialized");
                var controller = new Controller(listener, new ProductCollection(products));
                listener.OnInitialized(controller, controller);
            });
        }

        private static void Print(string text) => Console.Out.WriteLine("[IAP] " + text);

        private static void NextFrame(Action action)
        {
            Sync();
            if (!hooked)
            {
                hooked = true;
                Engine.FrameStarted += OnFrameStarted;
            }
            nextFrame.Add(action);
        }

        // Notices an Engine.Reset (time went back or a new data folder) and forgets pending work.
        private static void Sync()
        {
            if (Time.unscaledTime < lastTime || Time.frameCount < lastFrame || Application.persistentDataPath != lastDataPath)
            {
                nextFrame.Clear();
                approveNext = false;
                transactions = 0;
            }
            lastTime = Time.unscaledTime;
            lastFrame = Time.frameCount;
            lastDataPath = Application.persistentDataPath;
        }

        private static void OnFrameStarted()
        {
            Sync();
            var due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var action in due)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        private class Controller : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;

            public Controller(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                Sync();
                Print("InitiatePurchase " + product.definition.id);
                var approved = approveNext;
                approveNext = false;
                NextFrame(() =>
                {
                    if (!approved)
                    {
                        Print("purchase " + product.definition.id + " declined");
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                        return;
                    }
                    product.transactionID = "standin." + ++transactions;
                    product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + product.transactionID
                        + "\",\"Payload\":\"unsigned\"}";
                    Print("purchase " + product.definition.id + " approved by a test, transaction " + product.transactionID + " (unsigned receipt)");
                    var result = listener.ProcessPurchase(new PurchaseEventArgs(product));
                    Print("ProcessPurchase " + product.definition.id + " -> " + result);
                });
            }

            public T GetExtension<T>() where T : IStoreExtension => this is T extension ? extension : default;

            public void RestoreTransactions(Action<bool> callback)
            {
                Print("RestoreTransactions");
                NextFrame(() =>
                {
                    Print("restore declined");
                    callback?.Invoke(false);
                });
            }
        }
    }
}
