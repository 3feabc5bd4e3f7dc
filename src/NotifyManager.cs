/*
 * Routes string messages to registered Notification delegates through a static dictionary, so
 * registrations outlive any one NotifyManager component. Registering a name that already exists
 * chains the method onto the existing delegate, and sending a message invokes the whole chain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NotifyManager : MonoBehaviour
{
   
    void Start()
    {
    }
    private static Dictionary<string, Notification> callbacks = new Dictionary<string, Notification>();

    /// <summary>
    /// 注册消息
    /// </summary>
    /// <param name="message"></param>
    /// <param name="method"></param>
    public static void RegisterNotification(string message, Notification method)
    {
        if (callbacks.ContainsKey(message))
        {
            // Registering the same method twice makes it run twice on each send.
            callbacks[message] += method;
        }
        else
        {
            callbacks.Add(message, method);
        }
    }
    /// <summary>
    /// 发送信息
    /// </summary>
    /// <param name="message"></param>
    public static void SendNotification(string message)
    {
        // An unregistered message is ignored; this overload passes null as the argument.
        if (callbacks.ContainsKey(message))
        {
            callbacks[message](null);
        }
    }
    /// <summary>
    /// 发送信息，带参数
    /// </summary>
    /// <param name="message"></param>
    /// <param name="param"></param>
    public static void SendNotification(string message, object param)
    {
        if (callbacks.ContainsKey(message))
        {
            callbacks[message](param);
        }
    }
}
