/*
 * Lets the user choose which rooms, with their devices and scenes, a smart speaker may control,
 * and then uploads that choice. IniFloorData rebuilds the shared SmartSound.LocaData as floors
 * holding rooms. A floor picker and a room list show the floor at CurrentIndex. Ticking a room
 * puts that same room object into TempDatas through AddData and marks its items as checked;
 * unticking removes it. On confirm, CollateData prunes unchecked entries and the SmartSound
 * singleton is posted as JSON before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.UserCenter.SmartSound.Util;
using Shared.Phone.UserCenter.SmartSound.Widget;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.SmartSound.Forms
{
	public class SmartSoundControlContentForm : EditorCommonForm
	{
		/// <summary>
		/// Speaker record whose Id, UserID and HomeID are copied onto the singleton before upload.
		/// </summary>
		private SmartSoundInfo.SoundInfo mSoundInfo;
		private VerticalListControl listView;
		private FrameLayout contentLayout;
		/// <summary>
		/// Index into SmartSound.LocaData of the floor being shown. The floor picker changes it and
		/// then reloads the list.
		/// </summary>
		public int CurrentIndex = 0;
		private BottomClickButton bottomClickButton;
		/// <summary>
		/// Floors and rooms picked so far. The rooms are the same objects held in LocaData, so
		/// Checked flags set on them anywhere show up here too.
		/// </summary>
		private List<SmartSound.Layer> TempDatas = new List<SmartSound.Layer>();
		/// <summary>
		/// Static label in the header row that shows the current floor name.
		/// MyPullControl.InitControl assigns it and LoadAllRoomListView writes to it, so the header
		/// must be built before the list is loaded.
		/// </summary>
		private static NormalViewControl pullLayoutText;


		public SmartSoundControlContentForm(SmartSoundInfo.SoundInfo soundInfo)
		{
			mSoundInfo = soundInfo;
		}

		public void ShowForm()
		{
			// Floor data must be ready before the view is built, because the header reads
			// LocaData[CurrentIndex].
			IniFloorData();
			TempDatas.Clear();
			ScrollEnabled = false;
			SetTitleText("选择房间");
			contentLayout = new FrameLayout();
			bodyFrameLayout.AddChidren(contentLayout);
			IniAllDataView();
		}

		private void IniAllDataView()
		{
			contentLayout.RemoveAll();
			MyPullControl pullRow = new MyPullControl(this, SmartSound.LocaData);
			contentLayout.AddChidren(pullRow);
			pullRow.InitControl();
			LoadAllRoomListView();
			bottomClickButton = new BottomClickButton(907);
			bodyFrameLayout.AddChidren(bottomClickButton);
			bottomClickButton.Text = "确认";
			// If the speaker already holds layers, a dialog asks before they are replaced;
			// otherwise the upload goes ahead directly.
			bottomClickButton.ButtonClickEvent += delegate(Button sender, MouseEventArgs e)
			{
				if (SmartSound.getInstantiate().LayerList != null && SmartSound.getInstantiate().LayerList.Count > 0)
				{
					Shared.Phone.UserCenter.SmartSound.Widget.TextDialog dialogForm = new Shared.Phone.UserCenter.SmartSound.Widget.TextDialog("确认删除现有房间列表的所有控制内容，添加全新的场景和功能？",
						"确认");
					dialogForm.SetTitleText("提示");
					dialogForm.ComfirmClickEvent += delegate
					{
						dialogForm.CloseDialog();
						uploadData();
					};
				}
				else
				{
					uploadData();
				}
			};
			// The button stays hidden until a room is ticked; RoomRowLayout.RefreshRightIconState
			// is what shows it.
			bottomClickButton.Visible = false;
		}

		private void uploadData()
		{
			// Runs off the UI thread behind a progress bar; closing the form is marshalled back to
			// the main thread.
			RenvetoThreadLogic.Current.RunThread(async () =>
			{
				ShowProgressBar("");
				checked
				{
					if (SmartSound.getInstantiate().LayerList == null)
					{
						SmartSound.getInstantiate().LayerList = new List<SmartSound.Layer>();
					}

					SmartSound.getInstantiate().LayerList.Clear();
					//发送指令删除服务器旧数据，并更新新数据
					SmartSound.getInstantiate().LayerList = CollateData();
					SmartSound.getInstantiate().TokenID = mSoundInfo.Id;
					SmartSound.getInstantiate().UserID = mSoundInfo.UserID;
					SmartSound.getInstantiate().HomeID = mSoundInfo.HomeID;
					string responseStr;
					string responseData = responseStr = await postBatchEdit();
					CloseProgressBar(ShowReLoadMode.NO);
					RenvetoThreadLogic.Current.RunMainInThread(delegate { CloseForm(); }, ShowErrorMode.YES);
				}
			}, ShowErrorMode.YES);
		}

		/**
		 * 加载房间列表
		 */
		private void LoadAllRoomListView()
		{
			try
			{
				// There is nothing to show when no floors were built.
				if (SmartSound.LocaData == null || SmartSound.LocaData.Count < 1)
				{
					return;
				}

				SmartSound.Layer layer = SmartSound.LocaData[CurrentIndex];
				if (listView == null)
				{
					listView = new VerticalListControl(0);
					contentLayout.AddChidren(listView);
					// Placed below the 173-unit header row and sized to fill the rest of the body.
					listView.Y = Application.GetRealHeight(173);
					checked
					{
						listView.Height = bodyFrameLayout.Height - Application.GetRealHeight(173);
					}
				}

				pullLayoutText.Text = layer.LayerName;
				listView.RemoveAll();
				foreach (SmartSound.Room room in layer.RoomList)
				{
					RoomRowLayout v = new RoomRowLayout(this, room);
					listView.AddChidren(v);
					v.InitControl();
				}

				checked
				{
					// With more than five rows, a blank 381-unit spacer is appended to extend the
					// scrollable content past the last row.
					if (listView.ChildrenCount > 5)
					{
						TextView button = new TextView();
						button.Height = Application.GetRealHeight(381);
						listView.AddChidren(button);
					}
				}
			}
			catch
			{
			}
		}

		private async Task<string> postBatchEdit()
		{
			// The whole SmartSound singleton becomes the JSON body, including LayerList and the
			// ids set in uploadData.
			string uri = MyHttpWebResponse.SpeakerServicePortalAddress + "/zigbeespeakerservice/BatchEdit";
			string text = JsonConvert.SerializeObject(SmartSound.getInstantiate());
			// The post is a direct call, so it completes before the task returns the response
			// text.
			string responseData = MyHttpWebResponse.PostWebRequest(uri, text, Encoding.UTF8);
			return responseData;
		}

		private void IniFloorData()
		{
			if (SmartSound.LocaData == null)
			{
				SmartSound.LocaData = new List<SmartSound.Layer>();
			}

			SmartSound.LocaData.Clear();
			Dictionary<string, string> d = Config.Instance.Home.FloorDics;
			// When the home has no floors, one default floor with a timestamp ID is created so the
			// rooms still have a place.
			if (d.Count < 1)
			{
				SmartSound.Layer layer = new SmartSound.Layer();
				layer.LayerID = DateTime.Now.ToString("yyyyMMddHHmmssms");
				layer.LayerName = "一楼";
				layer.RoomList.Clear();
				SmartSound.LocaData.Add(layer);
			}
			else
			{
				foreach (string layerID in d.Keys)
				{
					checked
					{
						SmartSound.Layer layer2 = new SmartSound.Layer();
						layer2.LayerID = layerID;
						layer2.LayerName = d[layerID];
						layer2.RoomList.Clear();
						SmartSound.LocaData.Add(layer2);
					}
				}
			}

			//房间
			List<Room> allListRooms = RenvetoRoomLogic.Current.GetAllListRooms();
			// Rooms are matched to floors by FloorId. With only one floor the check is skipped and
			// every room goes into it. Example: with floors A and B, a room whose FloorId is B is
			// skipped for A and added under B.
			for (int i = 0; i < SmartSound.LocaData.Count; i++)
			{
				SmartSound.Layer layer3 = SmartSound.LocaData[i];
				foreach (Room item in allListRooms)
				{
					try
					{
						if (layer3.LayerID != item.FloorId && SmartSound.LocaData.Count > 1)
						{
							continue;
						}

						checked
						{
							//添加房间数据
							SmartSound.Room room = new SmartSound.Room();
							layer3.RoomList.Add(room);
							room.RoomID = item.Id;
							room.RoomName = item.Name;
							room.DeviceList.Clear();
							room.SceneList.Clear();
							//添加设备数据
							for (int j = 0; j < item.ListDevice.Count; j++)
							{
								// Each ListDevice entry is used as a key to look up a device in
								// LocalDevice; keys with no matching device are skipped.
								string deviceKey = item.ListDevice[j].ToString();
								CommonDevice dev = LocalDevice.Current.GetDevice(deviceKey);
								if (dev == null)
								{
									continue;
								}

								SmartSound.Device d_ = new SmartSound.Device();
								d_.DeviceAddress = dev.DeviceAddr;
								d_.Epoint = dev.DeviceEpoint;
								d_.DeviceName = LocalDevice.Current.GetDeviceEpointName(dev);
								d_.NicksName = "";
								d_.DeviceType = GetDeviceType(dev);
								// Devices that GetDeviceType maps to 0 are left out.
								if (d_.DeviceType == 0) continue;
								// Uses the gateway's MacMark from the cached base info when it
								// exists, and falls back to the raw gateway id otherwise.
								if (ZbGateway.GateWayBaseInfomations.ContainsKey(dev.CurrentGateWayId))
								{
									d_.GatewayID = ZbGateway.GateWayBaseInfomations[dev.CurrentGateWayId].MacMark;
								}
								else
								{
									d_.GatewayID = dev.CurrentGateWayId;
								}

								if (d_.DeviceName == "" || d_.DeviceName == string.Empty)
								{
									continue;
								}

								room.DeviceList.Add(d_);
							}

							//添加情景数据
							List<SceneUI> roomSceneList = RenvetoSceneLogic.Current.GetRoomSceneList(item);
							for (int k = 0; k < roomSceneList.Count; k++)
							{
								try
								{
									SceneUI sce = roomSceneList[k];
									if (sce == null)
									{
										continue;
									}

									SmartSound.Scene scene = new SmartSound.Scene();
									scene.SceneName = sce.Name;
									scene.SceneID = sce.Id;
									scene.DelayTime = sce.DelayTime;
									scene.NicksName = "";
									// Scenes are tagged with the main gateway, not with the
									// gateways of the room's devices.
									if (ZbGateway.GateWayBaseInfomations.ContainsKey(ZbGateway.MainGateWay.GwId))
									{
										scene.GatewayID =
											ZbGateway.GateWayBaseInfomations[ZbGateway.MainGateWay.GwId].MacMark;
									}
									else
									{
										scene.GatewayID = ZbGateway.MainGateWay.GwId;
									}

									if (scene.SceneName == "" || scene.SceneName == string.Empty)
									{
										continue;
									}

									room.SceneList.Add(scene);
								}
								catch (Exception)
								{
								}
							}

							// This test uses the room's full scene list, counted before
							// empty-named scenes were skipped. A room is dropped only when it kept
							// no devices and has no scenes at all. Example: a room with no devices
							// and one unnamed scene stays, with an empty SceneList.
							if (room.DeviceList.Count == 0 && roomSceneList.Count == 0)
							{
								layer3.RoomList.Remove(room);
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Maps a device to the numeric type code used in the upload, with 0 for devices that are
		/// not mapped. Example: a window covering with WcdType 4 gives 5, WcdType 0 gives 6, and
		/// any other WcdType gives 0. An on/off output counts only when its function type is light.
		/// </summary>
		private int GetDeviceType(CommonDevice device)
		{
			int deviceType = 0;
			if (device.Type == DeviceType.OnOffOutput && device.DfunctionType == DeviceFunctionType.A灯光)
			{
				deviceType = 1;
			}
			else if (device.Type == DeviceType.DimmableLight)
			{
				deviceType = 2;
			}
			else if (device.Type == DeviceType.ColorDimmableLight)
			{
				deviceType = 3;
			}
			else if (device.Type == DeviceType.WindowCoveringDevice)
			{
				if (((Rollershade)device).WcdType == 4)
				{
					deviceType = 5;
				}
				else if (((Rollershade)device).WcdType == 0)
				{
					deviceType = 6;
				}
			}
			else if (device.Type == DeviceType.Thermostat)
			{
				deviceType = 7;
			}
			else if (device.Type == DeviceType.FreshAir)
			{
				deviceType = 9;
			}

			return deviceType;
		}
		private void AddData(SmartSound.Room room)
		{
			if (TempDatas == null)
			{
				TempDatas = new List<SmartSound.Layer>();
			}

			// Works on the floor currently shown; the room is stored under that floor's TempDatas
			// entry.
			SmartSound.Layer layer = SmartSound.LocaData[CurrentIndex];
			if (layer == null)
			{
				return;
			}

			bool isFind = false;
			checked
			{
				for (int i = 0; i < TempDatas.Count; i++)
				{
					if (layer.LayerID == TempDatas[i].LayerID)
					{
						isFind = true;
						break;
					}
				}

				if (!isFind)
				{
					// The floor gets its own entry here, so the displayed floor's room list in
					// LocaData is left intact.
					SmartSound.Layer tempLayer = new SmartSound.Layer();
					tempLayer.LayerID = layer.LayerID;
					tempLayer.LayerName = layer.LayerName;
					tempLayer.RoomList.Clear();
					TempDatas.Add(tempLayer);
				}

				// Only the entry for the current floor is updated. A room that is already present
				// is not added again and keeps its current flags.
				for (int j = 0; j < TempDatas.Count; j++)
				{
					if (SmartSound.LocaData[CurrentIndex].LayerID != TempDatas[j].LayerID)
					{
						continue;
					}

					bool isFind2 = false;
					checked
					{
						for (int k = 0; k < TempDatas[j].RoomList.Count; k++)
						{
							if (room.RoomID == TempDatas[j].RoomList[k].RoomID)
							{
								isFind2 = true;
								break;
							}
						}

						if (isFind2)
						{
							continue;
						}

						TempDatas[j].RoomList.Add(room);
						// A newly added room starts with every device and scene ticked.
						CheckedAll(room);
						break;
					}
				}
			}
		}

		private void RemoveData(SmartSound.Room room)
		{
			try
			{
				// Removes the room, matched by RoomID, from whichever floor entry holds it.
				for (int i = 0; i < TempDatas.Count; i++)
				{
					for (int j = 0; j < TempDatas[i].RoomList.Count; j++)
					{
						if (TempDatas[i].RoomList[j].RoomID == room.RoomID)
						{
							TempDatas[i].RoomList.RemoveAt(j);
						}
					}
				}
			}
			catch
			{
				// ignored
			}
		}

		private void CheckedAll(SmartSound.Room room)
		{
			for (int i = 0; i < room.SceneList.Count; i++)
			{
				room.SceneList[i].Checked = true;
			}

			foreach (SmartSound.Device t in room.DeviceList)
			{
				t.Checked = true;
			}
		}

		/// <summary>
		/// Prunes TempDatas in place and returns that same list. Unticked rooms are removed, ticked
		/// rooms lose their unticked devices and scenes, and then floors left without rooms are
		/// removed. Decrementing the index after each Remove keeps the next item from being
		/// skipped.
		/// </summary>
		private List<SmartSound.Layer> CollateData()
		{
			try
			{
				for (int z = 0; z < TempDatas.Count; z++)
				{
					SmartSound.Layer layer3 = TempDatas[z];
					checked
					{
						for (int j = 0; j < layer3.RoomList.Count; j++)
						{
							SmartSound.Room room = layer3.RoomList[j];
							if (room.Checked)
							{
								for (int i = 0; i < room.DeviceList.Count; i++)
								{
									if (!room.DeviceList[i].Checked)
									{
										room.DeviceList.Remove(room.DeviceList[i]);
										i--;
									}
								}

								for (int k = 0; k < room.SceneList.Count; k++)
								{
									if (!room.SceneList[k].Checked)
									{
										room.SceneList.Remove(room.SceneList[k]);
										k--;
									}
								}
							}
							else
							{
								layer3.RoomList.Remove(room);
								j--;
							}
						}
					}
				}

				for (int j2 = 0; j2 < TempDatas.Count; j2++)
				{
					SmartSound.Layer layer4 = TempDatas[j2];
					checked
					{
						if (layer4.RoomList.Count < 1)
						{
							TempDatas.Remove(layer4);
							j2--;
						}
					}
				}
			}
			catch
			{
				// ignored
			}

			return TempDatas;
		}

		/// <summary>
		/// Header row with the room list caption and a floor picker; the picker and its arrow are
		/// hidden when there is only one floor.
		/// </summary>
		private class MyPullControl : FrameRowControl
		{
			private SmartSoundControlContentForm smartSoundDataAdd;

			private List<SmartSound.Layer> Layers;

			private NormalViewControl btnName;

			public MyPullControl(SmartSoundControlContentForm _SmartSoundDataAdd, List<SmartSound.Layer> _layers) :
				base(0)
			{
				smartSoundDataAdd = _SmartSoundDataAdd;
				Layers = _layers;
				UseClickStatu = false;
				BackgroundColor = UserCenterColor.Current.White;
				Height = Application.GetRealHeight(173);
			}

			public void InitControl()
			{
				btnName = AddLeftCaption(string.Empty, 700, true);
				btnName.Height = Application.GetRealHeight(60);
				btnName.TextSize = 17f;
				btnName.Y = Application.GetRealHeight(57);
				btnName.Text = "房间列表";
				IconViewControl right = AddRightArrow();
				right.SelectedImagePath = "SmartSound/PullDown.png";
				right.UnSelectedImagePath = "SmartSound/PullDown.png";
				right.ButtonClickEvent += delegate(Button sender, MouseEventArgs e) { ShowPullList(); };
				pullLayoutText = AddMostRightView(Layers[smartSoundDataAdd.CurrentIndex].LayerName, 300, false);
				pullLayoutText.Name = "pullLayout";
				pullLayoutText.ButtonClickEvent += delegate(Button sender, MouseEventArgs e) { ShowPullList(); };
				pullLayoutText.Text = Layers[smartSoundDataAdd.CurrentIndex].LayerName;
				if (Layers.Count != 1)
				{
					return;
				}

				right.Visible = false;
				pullLayoutText.Visible = false;
			}

			private void ShowPullList()
			{
				TopRightMenuControl popView = new TopRightMenuControl(Layers.Count, 2, null);
				popView.Y = Height;
				checked
				{
					for (int i = 0; i < Layers.Count; i++)
					{
						// Picking a menu row sets CurrentIndex and reloads the room list. index
						// copies i so that each row's handler keeps its own floor.
						int index = i;
						popView.AddRowMenu(Layers[i].LayerName, "Item/CreatFloor.png", "Item/CreatFloorSelected.png",
							delegate
							{
								smartSoundDataAdd.CurrentIndex = index;
								smartSoundDataAdd.LoadAllRoomListView();
							}, true);
					}
				}
			}
		}

		/// <summary>
		/// Room row. Tapping the name ticks the room and opens its detail form; tapping the right
		/// icon toggles the tick.
		/// </summary>
		private class RoomRowLayout : FrameRowControl
		{
			private NormalViewControl btnName;

			private SmartSoundControlContentForm smartSoundControlContentForm;

			private SmartSound.Room mRoom;

			private MostRightIconControl Right_icon;

			public RoomRowLayout(SmartSoundControlContentForm _smartSoundControlContentForm,
				SmartSound.Room _room) : base(0)
			{
				smartSoundControlContentForm = _smartSoundControlContentForm;
				mRoom = _room;
				UseClickStatu = false;
				BackgroundColor = UserCenterColor.Current.White;
				Height = Application.GetRealHeight(170);
			}

			public void InitControl()
			{
				btnName = AddLeftCaption(string.Empty, 2000, true);
				btnName.Height = Application.GetRealHeight(60);
				btnName.TextSize = 14f;
				btnName.Y = Application.GetRealHeight(57);
				btnName.Text = mRoom.RoomName;
				Right_icon = AddMostRightEmptyIcon(58, 58);
				Right_icon.Gravity = Gravity.CenterVertical;
				checked
				{
					btnName.ButtonClickEvent += delegate
					{
						mRoom.Checked = true;
						RefreshRightIconState(mRoom.Checked);
						new SmartSoundContentForDeviceChange(mRoom).AddForm();
					};
					Right_icon.ButtonClickEvent += delegate
					{
						mRoom.Checked = !mRoom.Checked;
						RefreshRightIconState(mRoom.Checked);
					};
					// Runs on every rebuild, so a room ticked earlier is re-added to TempDatas
					// (AddData skips duplicates) and an unticked room is removed.
					RefreshRightIconState(mRoom.Checked);
					AddBottomLine();
				}
			}

			private void RefreshRightIconState(bool bol = false)
			{
				try
				{
					if (bol)
					{
						// The selected and unselected paths are set to the same image, so the icon
						// shows the tick state whatever its own IsSelected value is.
						Right_icon.SelectedImagePath = "Item/ItemSelected.png";
						Right_icon.UnSelectedImagePath = "Item/ItemSelected.png";
						smartSoundControlContentForm.AddData(mRoom);
					}
					else
					{
						Right_icon.SelectedImagePath = "Item/ItemUnSelected.png";
						Right_icon.UnSelectedImagePath = "Item/ItemUnSelected.png";
						smartSoundControlContentForm.RemoveData(mRoom);
					}

					bool isShowBottomBtn = false;
					if (smartSoundControlContentForm == null)
					{
						return;
					}

					// The confirm button is shown when any room on the current floor is ticked.
					foreach (SmartSound.Room room in SmartSound.LocaData[smartSoundControlContentForm.CurrentIndex]
						.RoomList)
					{
						if (room.Checked)
						{
							isShowBottomBtn = true;
							break;
						}
					}

					smartSoundControlContentForm.bottomClickButton.Visible = isShowBottomBtn;
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
