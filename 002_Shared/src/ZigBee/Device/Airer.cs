/*
 * Models a clothes-airer device that talks to its gateway by sending JSON messages through
 * Gateway.Send. The two control methods send a message and return without waiting for a reply.
 * SetAirerTimeAsync writes a value to the device and waits for the answer. It attaches a handler
 * to Gateway.Actions, sends the request, and then polls a shared result variable until a reply
 * arrives or WaitReceiveDataTime runs out. Afterwards it detaches the handler. The fields at the
 * end hold status and time values that Json.NET leaves out.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;
namespace ZigBee.Device
{
	/// <summary>
	/// 晾衣杆
	/// </summary>
	[Serializable]
	public class Airer : CommonDevice
	{
		public Airer()
		{
			Type = DeviceType.Airer;
		}


		/// <summary>
		/// 晾衣杆状态开关控制
		/// </summary>
		/// <param name="command">0x0000开  0x0100停止   0x0001关 </param>
		public void AirerUpDownStopControl(int command)
		{

			// The endpoint here is always the device's own DeviceEpoint, while SwitchControl and
			// SetAirerTimeAsync take the endpoint as an argument.
			var m_Json = new JObject
			{
				{ "DeviceAddr", DeviceAddr },
				{ "Epoint", DeviceEpoint },
				{ "Cluster_ID", 0x102 },
				{ "Command", command },

				{ "SendMode", 2 },
			};
			// With no gateway nothing is sent, but the log line below still prints.
			Gateway?.Send("DeviceControl", m_Json.ToString(), false);
			Console.WriteLine("CurtainOpenControl_发送数据_" + m_Json.ToString() + "_" + DateTime.Now.ToString());
		}


		/// <summary>
		/// 周期性设置 毫秒
		/// 这个比较特殊 有返回数据的 控制成功以后再更改数据
		/// </summary>
		/// <returns></returns>
		/// <param name="time"></param>
		public async Task<CommonDevice.SetWritableValueResponAllData> SetAirerTimeAsync(int time, int controlEpoint)
		{
			// Callers must handle a null result as well as result objects that carry an error
			// message.
			if (Gateway == null)
				return null;

			var resul = await Task<CommonDevice.SetWritableValueResponAllData>.Run(async () =>
			{
				CommonDevice.SetWritableValueResponAllData resul = null;
				// The handler writes to the captured resul that the polling loop below reads, so
				// setting it ends the wait. The prefix comes from the topic's first segment: for a
				// topic "X/SetWritableValue_Respon", responName is "X".
				Action<string, string> eventSource = (topic, message) =>
				{
					var nameStrinsg = topic.Split('/');

					var responName = nameStrinsg[0];
					var m_Json = JObject.Parse(message);

					// Error replies are not checked against controlEpoint, so any gateway error
					// reply ends the wait.
					if (topic == responName + "/Error_Respon")
					{
						var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(m_Json["Data"].ToString());
						if (data == null)
						{
							resul = new CommonDevice.SetWritableValueResponAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							resul = new CommonDevice.SetWritableValueResponAllData
							{
								errorResponData = data,
								errorMessageBase = ErrorMess(data.Error)
							};
						}
					}
					if (topic == responName + "/SetWritableValue_Respon")
					{
						// A reply for another endpoint leaves resul null, so the wait goes on.
						if (!IsReplyFor(m_Json, controlEpoint))
						{
							return;
						}
						var data = JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(m_Json["Data"].ToString());
						if (data == null)
						{
							resul = new CommonDevice.SetWritableValueResponAllData
							{
								errorMessageBase = "网关返回的数据为空",
							};
							return;
						}
						else
						{
							resul = new CommonDevice.SetWritableValueResponAllData
							{
								setWritableValueResponData = data,
							};
							DebugPrintLog("UI收到通知后的主题_" + topic, true);
						}
					}
				};
				// The handler is attached before the request is sent, so a fast reply is still
				// caught.
				Gateway.Actions += eventSource;

				DebugPrintLog("SetWritableValue_Actions 启动_" + DateTime.Now.ToString(), true);
				try
				{
					// The time value travels as AttributeData in an attribute write on cluster 6.
					JObject m_Json = new JObject
					{
						{ "DeviceAddr", DeviceAddr },
						{ "Epoint",  controlEpoint},
						{ "Cluster_ID", 6 },
						{ "Command", 120 },

						{ "Data", new JObject {
							{ "Undivided" , 0 }, //0 没有分包    1 第一包    2中间包 3 最后包
							{ "AttributeId", 16385},
							{ "AttributeDataType", 33	},
							{ "AttributeData", time }
						} }
					};

					// If sending throws, the empty catch hides the error and the loop then waits
					// the full timeout.
					Gateway.Send("SetWritableValue", m_Json.ToString(), false);
				}
				catch { }

				DateTime nowtime = DateTime.Now;
				// The loop checks for a result every 10 ms.
				while ((DateTime.Now - nowtime).TotalMilliseconds < WaitReceiveDataTime)
				{
					await Task.Delay(10);
					if (resul != null) break;
				}
				// Only an elapsed time past WaitReceiveDataTime produces the timeout message.
				if ((DateTime.Now - nowtime).TotalMilliseconds > WaitReceiveDataTime)
				{
					resul = new CommonDevice.SetWritableValueResponAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}

				// Detaching the handler keeps later replies from writing to this finished call.
				Gateway.Actions -= eventSource;
				DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString(), true);
				return resul;
			});
			return resul;
		}


		/// <summary>
		/// 页面设置 晾衣架锁定时间
		/// </summary>
		public async void SetAirerFunTimeDevice(int time, int controlEpoint)
		{
			// Because the method is async void, the reply object is dropped and callers cannot
			// await it.
			await SetAirerTimeAsync(time, controlEpoint);
		}


		/// <summary>
		/// 开关控制
		/// </summary>
		/// <param name="command">0:关 1:开</param>
		public void SwitchControl(int command, int ctrlEpoint)
		{
			try
			{

				// The caller's endpoint is used here, and any exception is swallowed.
				var m_Json = new JObject
				{
					{"DeviceAddr", DeviceAddr},
					{"Epoint", ctrlEpoint},
					{"Cluster_ID", 0x6},
					{"Command", command},
					{"SendMode", 2}
				};
				Gateway?.Send("DeviceControl", m_Json.ToString(), false);
				Console.WriteLine("SwitchControl_发送数据_" + m_Json.ToString() + "_" + DateTime.Now.ToString());
			}
			catch { }
		}




		#region 以下自动生成



		/// <summary>
		/// Json.NET skips the fields marked JsonIgnore; their comments give the times in
		/// milliseconds.
		/// </summary>
		[JsonIgnore]
		public int OnOffStatus;

		[JsonIgnore]
		public int DryOnOffStatus;
		[JsonIgnore]
		public int WindOnOffStatus;
		[JsonIgnore]
		public int DisinfectOnOffStatus;


		/// <summary>
		/// 单位毫秒 设置的干燥时间
		/// </summary>
		[JsonIgnore]
		public int DryTime;

		/// <summary>
		/// 干燥剩余时间 单位毫秒
		/// </summary>
		[JsonIgnore]
		public int DryRemainTime;


		/// <summary>
		/// 单位毫秒 设置的风干时间
		/// </summary>
		[JsonIgnore]
		public int WindTime;
		/// <summary>
		/// 风干剩余时间 单位毫秒
		/// </summary>
		[JsonIgnore]
		public int WindRemainTime;


		/// <summary>
		/// 单位毫秒 设置的消毒时间
		/// </summary>
		[JsonIgnore]
		public int DisinfectTime;
		/// <summary>
		/// 消毒剩余时间 单位毫秒
		/// </summary>
		[JsonIgnore]
		public int DisinfectRemainTime;








		#endregion 以上自动生成
	}
}
