// TORVILOR.HttpManager.POST against a listener of the test's own on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TORVILOR;
using UnityEngine;
using Xunit;

public class HttpManagerTests : GameTest
{
	/// <summary>
	/// Api becomes the message API, which the listener sees as the request path, so "word" gives
	/// "/word". Rev is handed back as the package to fill, so tests can check that the very same
	/// instance reaches the callback.
	/// </summary>
	class WordSend : HttpSendPackage
	{
		public string Api = "word";
		public WordRev Rev = new WordRev();
		public override string MessageAPI { get { return Api; } }
		public override HttpRevPackage RelevantRevPackage { get { return Rev; } }
	}
	class WordRev : HttpRevPackage
	{
		public string Reply;
	}
	class NumberRev : HttpRevPackage
	{
		/// <summary>
		/// Both conversions read the same text, so "1.5" gives 1.5 + 1.5 = 3.0 only when each reads
		/// the dot as the decimal point.
		/// </summary>
		public double Read(string value) { return To_double(value) + To_float(value); }
	}
	// The test is the library's caller, so it hands in the convertor.
	class TextConvertor : IHttpDataConvertor
	{
		public byte[] ConvertSendNetDataToBytes(HttpSendPackage sendPackage, Dictionary<string, string> header)
		{
			// Always sends "hello" whatever the package holds, which is why every echoed reply
			// starts with "hello".
			return Encoding.UTF8.GetBytes("hello");
		}
		public HttpRevPackage FillRevNetData(HttpRevPackage revPackage, string text, Dictionary<string, string> responseHeaders)
		{
			((WordRev)revPackage).Reply = text;
			return revPackage;
		}
	}
	public class BreakResponser : IHttpResponser
	{
		/// <summary>
		/// Static, so a test must reset it before use; both outcomes count, so two posts give 2.
		/// </summary>
		public static int Replies;
		public override HttpResponseResult OnNotifyBeforePost(HttpSendPackage sendPackage) { return HttpResponseResult.CONTINUE; }
		public override HttpResponseResult OnNotifyResponseSucceed(HttpRevPackage revPackage) { Replies++; return HttpResponseResult.BREAK; }
		public override HttpResponseResult OnNotifyResponseFailed(string e) { Replies++; return HttpResponseResult.BREAK; }
	}

	HttpListener mListener = new HttpListener();
	/// <summary>
	/// Starts open; tests reset it to hold replies while a request is in flight.
	/// </summary>
	ManualResetEventSlim mGate = new ManualResetEventSlim(true);
	/// <summary>
	/// Counted before the gate wait, so a test can see that a request has arrived while its reply
	/// is still held back.
	/// </summary>
	int mReceived;

	public HttpManagerTests()
	{
		// Binding to port 0 lets the system pick a free port, which the listener then takes over.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string host = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		mListener.Prefixes.Add(host);
		mListener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
		HttpManager.HTTP_HOST_IP = host;
		// Every expected reply ends in "text/plain", so this header must reach the server as the
		// request's content type.
		HttpManager.HTTPHeader = new Dictionary<string, string> { { "Content-Type", "text/plain" } };
		HttpManager.DataConvertor = new TextConvertor();
	}

	// Echoes the body and path; "/fail" answers 500; replies wait for the gate.
	void Serve()
	{
		while (true) {
			HttpListenerContext c;
			// GetContext throws once Dispose closes the listener, which ends this background
			// thread.
			try { c = mListener.GetContext(); } catch (Exception) { return; }
			string body = new StreamReader(c.Request.InputStream).ReadToEnd();
			Interlocked.Increment(ref mReceived);
			mGate.Wait();
			c.Response.StatusCode = c.Request.Url.AbsolutePath == "/fail" ? 500 : 200;
			// For the default send this gives "hello /word text/plain".
			byte[] reply = Encoding.UTF8.GetBytes(body + " " + c.Request.Url.AbsolutePath + " " + c.Request.ContentType);
			c.Response.OutputStream.Write(reply, 0, reply.Length);
			c.Response.Close();
		}
	}

	public override void Dispose()
	{
		// Opening the gate first lets a Serve call held at Wait finish; HttpManager's sessions and
		// responser are static, so they are cleared to keep them out of the next test.
		mGate.Set();
		mListener.Close();
		HttpManager.KillAllSession();
		HttpManager.ClearResponser();
		base.Dispose();
	}

	// Runs frames until done, for at most five real seconds.
	static void RunUntil(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		// A timeout is not a failure here; the assertions after each call catch it.
		while (!done() && watch.ElapsedMilliseconds < 5000) {
			EngineLoop.Step();
			// Sleeping gives the HTTP request time to progress on other threads between frames.
			Thread.Sleep(5);
		}
	}

	[Fact]
	public void PostPutsTheReplyIntoTheRevPackageAndCallsSuccess()
	{
		WordSend send = new WordSend();
		HttpRevPackage got = null;
		string error = null;
		Assert.True(HttpManager.POST(send, rev => got = rev, e => error = e));
		RunUntil(() => got != null || error != null);
		Assert.Null(error);
		Assert.Same(send.Rev, got);
		Assert.Equal("hello /word text/plain", send.Rev.Reply);
	}

	[Fact]
	public void SecondPostToAnApiInFlightIsRefusedUntilTheReply()
	{
		mGate.Reset();
		int replies = 0;
		Assert.True(HttpManager.POST(new WordSend(), rev => replies++));
		RunUntil(() => mReceived == 1);
		// The first request is held at the server, so a second post to the same API is refused.
		Assert.False(HttpManager.POST(new WordSend(), rev => replies++));
		mGate.Set();
		RunUntil(() => replies > 0);
		Assert.Equal(1, replies);
		// Once the reply has been handled, the API accepts a post again.
		Assert.True(HttpManager.POST(new WordSend(), rev => replies++));
	}

	[Fact]
	public void AThrowingCallbackOrNoConvertorStillFreesTheApi()
	{
		bool called = false;
		Assert.True(HttpManager.POST(new WordSend(), rev => { called = true; throw new InvalidOperationException("callback"); }));
		RunUntil(() => called);
		// One more frame after the throwing callback gives the manager its chance to free the API.
		EngineLoop.Step();
		HttpManager.DataConvertor = null;
		// With no convertor the post is still accepted; the three frames below let it end before
		// the convertor comes back.
		Assert.True(HttpManager.POST(new WordSend()));
		for (int i = 0; i < 3; i++) EngineLoop.Step();
		HttpManager.DataConvertor = new TextConvertor();
		HttpRevPackage got = null;
		// Being accepted again shows the API was freed after both the throwing callback and the
		// missing convertor.
		Assert.True(HttpManager.POST(new WordSend(), rev => got = rev));
		RunUntil(() => got != null);
		Assert.NotNull(got);
	}

	[Fact]
	public void AKilledSessionsReplyLeavesTheNextPostToTheSameApiItsOwn()
	{
		mGate.Reset();
		WordSend first = new WordSend();
		int firstReplies = 0;
		Assert.True(HttpManager.POST(first, rev => firstReplies++));
		RunUntil(() => mReceived == 1);
		// Killed while its reply is held at the server.
		HttpManager.KillSession("word");
		WordSend second = new WordSend();
		List<HttpRevPackage> secondReplies = new List<HttpRevPackage>();
		// Refused otherwise, since the killed request is still being answered by the server.
		Assert.True(HttpManager.POST(second, rev => secondReplies.Add(rev)));
		for (int i = 0; i < 3; i++) EngineLoop.Step();
		mGate.Set();
		RunUntil(() => secondReplies.Count > 0);
		// Extra frames give a stray second delivery of the first reply the chance to show up in
		// the counts.
		for (int i = 0; i < 3; i++) EngineLoop.Step();
		Assert.Equal(0, firstReplies);
		Assert.Equal(new HttpRevPackage[] { second.Rev }, secondReplies);
	}

	[Fact]
	public void ReplyNumbersAreReadWithADotWhateverTheDeviceCulture()
	{
		System.Globalization.CultureInfo was = System.Globalization.CultureInfo.CurrentCulture;
		// de-DE uses a comma for decimals, so a culture-dependent parse would read "1.5" as 15 and
		// the sum as 30.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try {
			Assert.Equal(3.0, new NumberRev().Read("1.5"));
		} finally {
			System.Globalization.CultureInfo.CurrentCulture = was;
		}
	}

	[Fact]
	public void ServerErrorReachesTheFailureCallback()
	{
		bool succeeded = false;
		string error = null;
		// The path "/fail" makes the listener answer with status 500.
		Assert.True(HttpManager.POST(new WordSend { Api = "fail" }, rev => succeeded = true, e => error = e));
		RunUntil(() => error != null);
		Assert.Contains("500", error);
		Assert.False(succeeded);
	}

	[Fact]
	public void BreakFromTheResponserStopsTheCallbacks()
	{
		HttpManager.SetResponser<BreakResponser>();
		BreakResponser.Replies = 0;
		WordSend send = new WordSend();
		int callbacks = 0;
		Assert.True(HttpManager.POST(send, rev => callbacks++, e => callbacks++));
		// Different APIs, so both posts are accepted at once.
		Assert.True(HttpManager.POST(new WordSend { Api = "fail" }, rev => callbacks++, e => callbacks++));
		RunUntil(() => BreakResponser.Replies == 2);
		// One more frame so any late callback would still be counted.
		EngineLoop.Step();
		Assert.Equal(2, BreakResponser.Replies);
		// The reply still fills the package even though BREAK keeps the callbacks from running.
		Assert.Equal("hello /word text/plain", send.Rev.Reply);
		Assert.Equal(0, callbacks);
	}
}
