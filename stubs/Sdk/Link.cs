// Stand-in for the Link sign-in/purchase SDK: a token made on this machine, the store's product list from a file, purchases unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class LinkErrorHandle
{
    public enum ResultCode { SUCCESS, ERROR, AVAILABLE, REGISTERED, ERROR_BIRTHDATE_NOT_REGISTERED, CANCELLED, RESTORE_FINISHED }
}

public static class LinkSystem
{
    public static bool Initialized { get; private set; }
    public static bool DebugEnabled { get; private set; }

    public static void Initialize() { Initialized = true; }
    public static void SetDebugEnabled(bool enabled) { DebugEnabled = enabled; }
}

public static class LinkAuth
{
    static string IdPath { get { return Path.Combine(Application.persistentDataPath, "link-device-id.txt"); } }

    // The cached token: present once this machine has been issued one (kept across runs).
    public static string GetLinkAuthToken()
    {
        return File.Exists(IdPath) ? Token(File.ReadAllText(IdPath).Trim()) : null;
    }

    public static void RequestLinkAuthToken(Action<LinkErrorHandle.ResultCode, string> callback)
    {
        if (!File.Exists(IdPath)) File.WriteAllText(IdPath, Guid.NewGuid().ToString("N"));
        string token = GetLinkAuthToken();
        EngineLoop.Post(() => callback(LinkErrorHandle.ResultCode.SUCCESS, token));
    }

    public static void RestoreLinkAuthToken(Action<LinkErrorHandle.ResultCode, string> callback)
    {
        RequestLinkAuthToken(callback);
    }

    public static void ConnectLinkAuthTokenWithProvider(Action onCloseUi)
    {
        if (onCloseUi != null) EngineLoop.Post(onCloseUi);
    }

    static string Token(string id)
    {
        var hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + id));
        return "local-" + BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
    }
}

public class ProductInfo
{
    public readonly string productId;

    readonly int price;

    public ProductInfo(string productId, int price) { this.productId = productId; this.price = price; }

    public int GetPrice() { return price; }
}

public static class LinkPurchase
{
    static bool initialized;

    // Off by default; only a test's own call sets it. Consumed by the next BuyProduct.
    public static bool NextPurchaseSucceeds;

    public static void PurchaseInitialize(string productDisplayName) { initialized = true; }

    public static void FetchProducts(string[] productIds, Action<LinkErrorHandle.ResultCode, ProductInfo[]> callback)
    {
        var listed = StoreProducts();
        var infos = initialized ? productIds.Where(listed.ContainsKey).Select(id => new ProductInfo(id, listed[id])).ToArray() : new ProductInfo[0];
        EngineLoop.Post(() => callback(initialized ? LinkErrorHandle.ResultCode.SUCCESS : LinkErrorHandle.ResultCode.ERROR, infos));
    }

    // The store's own product list, as its console is set up: the file the ELSAVIO_STORE setting names, one
    // "product-id price" a line. A product it leaves out is not listed; without the file nothing is.
    static Dictionary<string, int> StoreProducts()
    {
        var products = new Dictionary<string, int>();
        var file = Environment.GetEnvironmentVariable("ELSAVIO_STORE");
        foreach (var line in string.IsNullOrEmpty(file) || !File.Exists(file) ? new string[0] : File.ReadAllLines(file))
        {
            var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 1) products[parts[0]] = int.Parse(parts[1]);
        }
        return products;
    }

    public static void CheckSettingAvailable(Action<LinkErrorHandle.ResultCode> callback)
    {
        EngineLoop.Post(() => callback(LinkErrorHandle.ResultCode.AVAILABLE));
    }

    public static void CheckAgeAvailable(Action<LinkErrorHandle.ResultCode> callback)
    {
        EngineLoop.Post(() => callback(LinkErrorHandle.ResultCode.AVAILABLE));
    }

    public static void InputAge(Action<LinkErrorHandle.ResultCode> callback)
    {
        EngineLoop.Post(() => callback(LinkErrorHandle.ResultCode.REGISTERED));
    }

    public static void BuyProduct(string productId, string gameInfo, Action<string, string, LinkErrorHandle.ResultCode> callback)
    {
        var result = !initialized ? LinkErrorHandle.ResultCode.ERROR
            : NextPurchaseSucceeds ? LinkErrorHandle.ResultCode.SUCCESS : LinkErrorHandle.ResultCode.CANCELLED;
        NextPurchaseSucceeds = false;
        EngineLoop.Post(() => callback(productId, gameInfo, result));
    }

    public static void RestoreProducts(Action<LinkErrorHandle.ResultCode, string, string[], string[]> callback)
    {
        EngineLoop.Post(() => callback(LinkErrorHandle.ResultCode.RESTORE_FINISHED, "", new string[0], new string[0]));
    }
}

public static class AndroidJavaUtil
{
    static readonly AndroidJavaObject activity = new AndroidJavaObject("android.app.Activity");

    public static AndroidJavaObject CurrentActivity() { return activity; }
    public static AndroidJavaClass LinkAuth() { return new AndroidJavaClass("link.LinkAuth"); }
    public static AndroidJavaClass LinkPurchase() { return new AndroidJavaClass("link.LinkPurchase"); }
}
