/*
 * Keeps up to 30 guild war board messages in memory and rebuilds the scrolling list from them.
 * UpdateBBS stores incoming messages and then redraws through InitOld, which also scrolls the
 * panel back to where it first stood.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageGuildWarMsg : MonoBehaviour
{
	public UIGrid messageGrid;

	public UIPanel dragPanel;

	private List<Message> messages = new List<Message>();
	
	private Vector3 prevPanelPos = Vector3.zero;
	private Vector4 prevClipRange = Vector4.zero;


	private int maxMessageCount = 30;
	private bool oldinit;

	private void OnEnable()
	{
		if (!oldinit)
		{
			InitOld();
		}
	}

	private void OnDisable()
	{
	}

	private void InitOld()
	{
		if (!oldinit)
		{
			// Captured only on the first rebuild; every later rebuild restores these values.
			prevPanelPos = dragPanel.gameObject.transform.localPosition;
			prevClipRange = dragPanel.clipRange;
			oldinit = true;
		}
		UIUtil.DestroyChildren(messageGrid.gameObject.transform);
		messageGrid.gameObject.transform.DetachChildren();
		messageGrid.Reposition();
		// Creates rows from newest to oldest.
		for (int i = messages.Count - 1; i >= 0; i--)
		{
			Message message = messages[i];
			OneBBSMessage oneBBSMessage = OneBBSMessage.CreateMessage(messageGrid.gameObject);
			oneBBSMessage.SetMessage(message.name, message.time, message.msg);
		}
		dragPanel.gameObject.transform.localPosition = prevPanelPos;
		dragPanel.clipRange = prevClipRange;
		messageGrid.Reposition();
	}

	private void Start()
	{
	}

	public void UpdateBBS(byte reset, List<uint> times, List<string> names, List<string> msgs)
	{
		// A reset of 0 replaces the stored messages; any other value appends to them.
		if (reset == 0)
		{
			messages.Clear();
		}
		for(int i=0;i<times.Count; ++i)
		{
			MessageReceived(names[i], times[i], msgs[i]);
		}
		InitOld();
	}

	public void MessageReceived(string name, uint time, string msg)
	{
		// With 30 stored, a 31st message first removes the oldest at index 0, so the count never
		// exceeds the limit.
		if (messages.Count >= maxMessageCount)
		{
			messages.RemoveAt(0);
		}
		Message item = new Message
		{
			name = name,
			time = time,
			msg = msg
		};
		messages.Add(item);
	}

	private void Update()
	{
	}

    class Message
	{
		public string name;

		public uint time;

		public string msg;
	}
}
