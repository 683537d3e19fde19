/*
 * Defines a table of public integer keys, one field per name, that callers read by name to get a
 * number. The class has no methods and no instance state, so the numbers themselves are the whole
 * contract. Values fall into separate bands: 1 to 408, 5097 to 5434, 10000 to 16233, 18004 to
 * 18051, 21000 to 21024, 40000 to 40018, 70000 to 70031 and 80001 to 80263, with numbers skipped
 * inside most bands. Fields switch between static readonly, which is read at run time, and const,
 * which is copied into each caller when it is compiled. Several ID_ fields near the end reuse
 * numbers that other fields already hold, so one number can answer to two names.
 */
namespace Shared.R
{
	/// <summary>
	/// Every member is static. The readonly ones are declared static and const fields are
	/// implicitly static, so code reads them as MyInternationalizationString.Name and never needs
	/// an instance. Anything that receives only the number cannot tell apart two fields that hold
	/// the same value. Fields whose names differ only in letter case, such as Tip, TIP and tip, are
	/// distinct C# members with distinct values, so the exact spelling a caller writes decides
	/// which number it gets.
	/// </summary>
	public class MyInternationalizationString
	{
		/// <summary>
		/// Numbering starts at 1, and no field anywhere in the table holds 0, so an int left at its
		/// default value of 0 matches no key here. The fields in this first run are static
		/// readonly: each value is assigned when the type is initialized and is not a compile-time
		/// constant. That means none of them can be a switch case label, an attribute argument, an
		/// optional-parameter default or an enum member initializer. A caller that needs one of
		/// those has to compare with if statements or use a const field instead.
		/// </summary>
		public static readonly int HomePage = 1;
		public static readonly int Category = 2;
		public static readonly int Me = 3;
		public static readonly int KeyConfiguration = 4;
		public static readonly int AddBindTargets = 5;
		/// <summary>
		/// OnOffOn, OnOffoFF and OnOffOnOff take 6, 7 and 8 in declaration order. C# names are case
		/// sensitive, so OnOffoFF must be written with its exact mixed casing or the compiler will
		/// not find it.
		/// </summary>
		public static readonly int OnOffOn = 6;
		public static readonly int OnOffoFF = 7;
		public static readonly int OnOffOnOff = 8;
		public static readonly int LevelStepUp = 9;
		public static readonly int LevelStepDown = 10;
		public static readonly int LevelStepUpDown = 11;
		public static readonly int WcdUp = 12;
		public static readonly int WcdDown = 13;
		public static readonly int WcdStop = 14;
		public static readonly int WcdUpStop = 15;
		public static readonly int WcdDownStop = 16;
		public static readonly int PanelCurrentMode = 17;
		public static readonly int Unknown = 18;
		public static readonly int ModeType = 19;
		public static readonly int BindDevice = 20;
		public static readonly int BindScene = 21;
		/// <summary>
		/// Two values are skipped in this stretch: 22, between BindScene at 21 and RemoveSuccess at
		/// 23, and 27, between ModeConfigreFirst at 26 and DelBindDevice at 28. No field in the
		/// table holds either number, so a new key placed on one of them collides with nothing
		/// declared here.
		/// </summary>
		public static readonly int RemoveSuccess = 23;
		public static readonly int RemoveFailed = 24;
		public static readonly int ModeConfigureFailed = 25;
		public static readonly int ModeConfigreFirst = 26;
		public static readonly int DelBindDevice = 28;
		public static readonly int ChangeBindMode = 29;
		public static readonly int BindErrorAbsence = 30;
		public static readonly int BindErrorExisted = 31;
		public static readonly int BindFailed = 32;
		public static readonly int BindFull = 33;
		public static readonly int GetDataFailed = 34;
		public static readonly int SureChangeScene = 35;
		public static readonly int ChangeBindSceneFailed = 36;
		public static readonly int ChangeCurrentBindScene = 37;
		public static readonly int ChangeBindDeviceToScene = 38;
		public static readonly int BindExist = 39;
		public static readonly int NoModeSupport = 40;
		public static readonly int SceneTrigger = 41;
		public static readonly int Ac = 42;
		public static readonly int SneneModeExistTargets = 43;
		public static readonly int DoorLockFunctionSetting = 44;
		public static readonly int RandomPasword = 45;
		public static readonly int DoolockMonth = 46;
		public static readonly int DoorlockDay = 47;
		public static readonly int InformationEdit = 48;
		public static readonly int ValidTime = 49;
		public static readonly int InValidTime = 50;
		public static readonly int UseTimes = 51;
		public static readonly int ClickGenerate = 52;
		public static readonly int ManagePasswordInformation = 53;
		public static readonly int NoPasswordInformation = 54;
		/// <summary>
		/// NoPasswordInformation1 is a key of its own at 55, one above NoPasswordInformation at 54.
		/// Here the trailing digit happens to match a step of one from the unsuffixed field, but
		/// that does not hold for every suffixed name in the table; SetTempPasswordTip1 further
		/// down is an example.
		/// </summary>
		public static readonly int NoPasswordInformation1 = 55;
		public static readonly int EntryLockInfo = 56;
		public static readonly int EntryPassword = 57;
		public static readonly int EntryFingerprint = 58;
		public static readonly int EntryProximityCard = 59;
		public static readonly int EntryPasswordTip1 = 60;
		public static readonly int EntryPasswordTip2 = 61;
		public static readonly int EntryTip = 62;
		public static readonly int EntryFingerprintTip1 = 63;
		public static readonly int EntryFingerprintTip2 = 64;
		public static readonly int EntryProximityTip1 = 65;
		public static readonly int EntryProximityTip2 = 66;
		public static readonly int EntryStatus = 67;
		public static readonly int EntryPasswordSuccess = 68;
		public static readonly int PasswordRemark = 69;
		public static readonly int MatchPerson = 70;
		public static readonly int None = 71;
		public static readonly int MemberManagement = 72;
		public static readonly int EntryFingerprintSuccess = 73;
		public static readonly int EntryProximitySuccess = 74;
		public static readonly int FingerprintRemark = 75;
		public static readonly int DelALlBindTargets = 76;
		public static readonly int FrozenUser = 77;
		public static readonly int HistoryRecord = 78;
		public static readonly int AllMember = 79;
		public static readonly int LockMethod = 80;
		public static readonly int LockSuccess = 81;
		public static readonly int HaveVisitors = 82;
		public static readonly int FingerprintUnlock = 83;
		public static readonly int PasswordUnlock = 84;
		public static readonly int TempPasswordUnlock = 85;
		public static readonly int ProximithCardUnlock = 86;
		public static readonly int AllDate = 87;
		public static readonly int SmartDoorLock = 88;
		/// <summary>
		/// ClearTempPassword takes 90, after SmartDoorLock at 88. No field holds 89, so the small
		/// band is not contiguous and a count of its fields does not equal its highest value.
		/// </summary>
		public static readonly int ClearTempPassword = 90;
		public static readonly int LevelUp = 91;
		public static readonly int LevelDown = 92;
		public static readonly int LevelUpDown = 93;
		public static readonly int ProximityRemark = 94;
		public static readonly int AllMethod = 95;
		public static readonly int ChooseType = 96;
		public static readonly int Modify = 97;
		public static readonly int SureToDeleteTempPassword = 98;
		public static readonly int Time = 99;
		public static readonly int Date = 100;
		public static readonly int FingerprintUnlockSuccess = 101;
		public static readonly int FingerprintUnlockFailse = 102;
		public static readonly int PasswordUnlockSuccess = 103;
		public static readonly int PasswordUnlockFailed = 104;
		public static readonly int ProximityUnlockSuccess = 105;
		public static readonly int ProximityUnlockFailed = 106;
		public static readonly int SomeoneVisited = 107;
		public static readonly int ClearRecord = 108;
		public static readonly int Startdate = 109;
		public static readonly int Enddate = 110;
		public static readonly int All = 111;
		public static readonly int Else = 112;
		public static readonly int Tip = 113;
		public static readonly int BindDoorLock = 114;
		public static readonly int InputUnlockPasswrd = 115;
		public static readonly int PasswordError = 116;
		public static readonly int Surplus = 117;
		public static readonly int Opportunity = 118;
		public static readonly int RemoteUnlockSuccessSetSecondVrification = 119;
		public static readonly int CurrentDate = 120;
		public static readonly int CurrentTime = 121;
		public static readonly int DoorLockTime = 122;
		public static readonly int UndistributedUnlockMethod = 123;
		public static readonly int MatchUser = 124;
		public static readonly int PasswordDistributeSuccess = 125;
		public static readonly int UserManagement = 126;
		public static readonly int LinkageEvent = 127;
		public static readonly int AddNewUnlockMethod = 128;
		public static readonly int AddPassword = 129;
		public static readonly int AddFingerprint = 130;
		public static readonly int AddIcCard = 131;
		public static readonly int PasswordEntryFailed = 132;
		public static readonly int Solution = 133;
		/// <summary>
		/// EntryPasswotdFailedStep1 to Step3 run 134, 135 and 136, so StepN is 133 + N. Number 133
		/// is Solution, declared just before the run; inserting a field between them would break
		/// that arithmetic for any caller that relies on it.
		/// </summary>
		public static readonly int EntryPasswotdFailedStep1 = 134;
		public static readonly int EntryPasswotdFailedStep2 = 135;
		public static readonly int EntryPasswotdFailedStep3 = 136;
		public static readonly int Retry = 137;
		public static readonly int FingerprintEntryFailed = 138;
		public static readonly int IcCardEntryFailed = 139;
		public static readonly int DoorLockComplete = 140;
		public static readonly int SureToDelUnlockMethod = 141;
		public static readonly int TempUnlockPermission = 142;
		public static readonly int UnlockRequest = 143;
		public static readonly int SureToOpenDoorLock = 144;
		public static readonly int TouchIDUnlock = 145;
		public static readonly int PasswordErrorEntryAgain = 146;
		public static readonly int GestureUnlock = 147;
		public static readonly int BindRemoteUnlockDoorlock = 148;
		public static readonly int GoSetting = 149;
		public static readonly int GoPersonalCenter = 150;
		public static readonly int SetSecondarySecurityVerificationMode = 151;
		public static readonly int OpenRemoteVerification = 152;
		public static readonly int DoorLock = 153;
		public static readonly int RemotelyUnlock = 154;
		public static readonly int TemporaryPassword = 155;
		public static readonly int NoControlTargets = 156;
		public static readonly int AddScene = 157;
		public static readonly int AddSwitch = 158;
		public static readonly int AddDimmer = 159;
		public static readonly int AddCurtain = 160;
		public static readonly int ChooseKeyMode = 161;
		/// <summary>
		/// DimmerMode1 to DimmerMode5 hold 162 to 166, so DimmerModeN is 161 + N (DimmerMode3 is
		/// 164). Number 161 itself is ChooseKeyMode, and the run is followed directly by keyMode at
		/// 167.
		/// </summary>
		public static readonly int DimmerMode1 = 162;
		public static readonly int DimmerMode2 = 163;
		public static readonly int DimmerMode3 = 164;
		public static readonly int DimmerMode4 = 165;
		public static readonly int DimmerMode5 = 166;
		public static readonly int keyMode = 167;
		/// <summary>
		/// The unsuffixed DelLocalBindListThenAddAgain takes 168, and each suffixed copy adds its
		/// digit to that: DelLocalBindListThenAddAgain2 is 168 + 2 = 170, and the run ends with
		/// suffix 3 at 171.
		/// </summary>
		public static readonly int DelLocalBindListThenAddAgain = 168;
		public static readonly int DelLocalBindListThenAddAgain1 = 169;
		public static readonly int DelLocalBindListThenAddAgain2 = 170;
		public static readonly int DelLocalBindListThenAddAgain3 = 171;
		public static readonly int IcCard = 172;
		public static readonly int Password = 173;
		public static readonly int Fingerprint = 174;
		public static readonly int ModigfyFailed = 175;
		public static readonly int OnlyBeDeletedOnTheDevice = 176;
		public static readonly int Undistributed = 177;
		public static readonly int AfterFiftySeconds = 178;
		public static readonly int OperrateFailed = 179;
		public static readonly int RemoteUnlockBindSucessTip = 180;
		public static readonly int RemoteUnlockBindSucessTip2 = 181;
		/// <summary>
		/// CLose (182), Close (13112 in the room band) and close (5181 in the logic band) are three
		/// separate fields that differ only in case. The casing a caller types selects the number.
		/// </summary>
		public static readonly int CLose = 182;
		public static readonly int Opening = 183;
		public static readonly int DoorLockOpen = 184;
		/// <summary>
		/// Year holds 185. MsgCenter_Year near the end of the table holds 80158; the two names do
		/// not share a value.
		/// </summary>
		public static readonly int Year = 185;
		public static readonly int RectifySuccess = 186;
		public static readonly int RectifyFailed = 187;

		public static readonly int SetTempPasswordTip = 188;
		public static readonly int SetTempPasswordTip3 = 189;
		public static readonly int SetTempPasswordTip4 = 190;
		public static readonly int SetTempPasswordTip5 = 191;
		/// <summary>
		/// The suffix on SetTempPasswordTip1 does not give its value. It holds 192 and is declared
		/// after SetTempPasswordTip3 to Tip5 at 189 to 191, while the unsuffixed SetTempPasswordTip
		/// is 188. Adding the digit to 188 gives 189, which is SetTempPasswordTip3, not Tip1.
		/// </summary>
		public static readonly int SetTempPasswordTip1 = 192;
		public static readonly int NextStepXm = 193;
		public static readonly int DeviceRemarkXm = 194;
		public static readonly int SetSuccessXm = 195;
		public static readonly int SetFailedXm = 196;
		public static readonly int SetFailedXm1 = 197;
		/// <summary>
		/// ClearFailedXm1 (198) is declared before ClearFailedXm (199), so here the suffixed name
		/// has the lower value. SetFailedXm (196) and SetFailedXm1 (197) just above run the other
		/// way round, so suffix order cannot be assumed across these pairs.
		/// </summary>
		public static readonly int ClearFailedXm1 = 198;
		public static readonly int ClearFailedXm = 199;
		public static readonly int ModifyTempPasswordTip1 = 200;
		public static readonly int ModifyTempPasswordTip2 = 201;
		public static readonly int FirstFloor = 202;
		/// <summary>
		/// GwResponseOvertime and CloudServerResponseOvertime hold 203 and 204. Keys with similar
		/// names in the later bands, such as uGatewayResponseTimeOut at 15423, have their own
		/// numbers.
		/// </summary>
		public static readonly int GwResponseOvertime = 203;
		public static readonly int CloudServerResponseOvertime = 204;
		public static readonly int SureToFreezeAccount = 205;
		public static readonly int FreezeFailed = 206;
		public static readonly int UnFreezeFailed = 207;
		public static readonly int DoorLockShare = 208;
		public static readonly int EntryCurrentUnlockMethod = 209;
		public static readonly int SureGiveAccessToSubaccount = 210;
		public static readonly int CancelAccessToSubaccountFailed = 211;
		public static readonly int GiveAccessToSubaccountFailed = 212;
		public static readonly int AccountIsFreezed = 213;
		public static readonly int NoAccess = 214;
		public static readonly int NoFiftySeconds = 215;
		public static readonly int VerifyFailed = 216;
		public static readonly int UnlockSuccess = 217;
		public static readonly int AddFailed = 218;
		public static readonly int UnlockFailed = 219;
		public static readonly int DoorlockPasswordDispear = 220;
		public static readonly int BindUnknownError = 221;
		public static readonly int OffLineScene = 222;
		public static readonly int SureClearKeyModeAndTargets = 223;
		public static readonly int BindDeviceTargetIsEmpty = 224;
		public static readonly int PanelBindTargets = 225;
		public static readonly int ClearAllTargets = 226;
		public static readonly int ClearAllTargeta2 = 227;
		public static readonly int DoorlockConfirm = 228;
		public static readonly int DistributeSuccess = 229;
		public static readonly int SureToUnFreeze = 230;

		/// <summary>
		/// From here the fields are const. A const value is substituted into every caller at
		/// compile time, so a caller in another assembly keeps the old number until it is rebuilt
		/// after a change here. In exchange, these keys can appear in switch case labels and other
		/// places that need a constant expression, which the static readonly fields above cannot.
		/// </summary>
		public const int ProximitySensors = 231;
		public const int SetPannelProximityFail = 232;
		public const int GetPanelProximityFail = 233;
		/// <summary>
		/// AddFreshAirPanelMsg takes 235 after GetPanelProximityFail at 233, so 234 is skipped; no
		/// field in the table holds it.
		/// </summary>
		public const int AddFreshAirPanelMsg = 235;
		public const int GreenLightLighting = 236;
		public const int IndicatorLight = 237;
		public const int LongPressFiveSecond = 238;
		public const int AddFreshAirModulPanelMsg = 239;
		/// <summary>
		/// SetDoorLockNomallyOpen and DoorLockPower take 241 and 242, following
		/// AddFreshAirModulPanelMsg at 239. No field holds 240, just as none holds 234 above.
		/// </summary>
		public const int SetDoorLockNomallyOpen = 241;
		public const int DoorLockPower = 242;


		public const int NomallyModeIsTurnOn = 243;
		public const int DoorLockInValidSetting = 244;
		public const int DoorLockLogic = 245;
		public const int DoorLockOpenAllTheTime = 246;
		public const int DoorLockCurrentZone = 247;
		public const int CancelNomallyMode = 248;
		public const int NomallyModeIsCanceled = 249;
		public const int KeepNomallyMode = 250;
		public const int SureCancel = 251;
		public const int XingTip = 252;
		public const int GetNormallyOpenModeFailed = 253;
		public const int OpenNormallyOpenModeSuccess = 254;
		public const int OpenNormallyOpenModeFailed = 255;
		public const int CloseNormallyOpenModeSuccess = 256;
		public const int CloseNormallyOpenModeFailed = 257;
		public const int CurrentNormallyOpenMode = 258;
		public const int NormallyOpenModeInvalidTimeTip = 259;
		public const int SetVolumeFailed = 260;
		public const int SetVolumeSuccess = 261;
		public const int CurZone = 262;
		public const int CurZoneText = 263;
		public const int East = 264;
		public const int West = 265;
		public const int DoorLockOffLine = 266;
		public const int GetVolumeFailed = 267;
		public const int SureCancelAccessToSubaccount = 268; //是否取消访客
		/// <summary>
		/// CurZoneText0 to CurZoneText12 run consecutively from 269, so for n from 0 to 12 the key
		/// is 269 + n (CurZoneText5 is 274). CurZoneText at 263 is declared before the run and is
		/// not part of it.
		/// </summary>
		public const int CurZoneText0 = 269;
		public const int CurZoneText1 = 270;
		public const int CurZoneText2 = 271;
		public const int CurZoneText3 = 272;
		public const int CurZoneText4 = 273;
		public const int CurZoneText5 = 274;
		public const int CurZoneText6 = 275;
		public const int CurZoneText7 = 276;
		public const int CurZoneText8 = 277;
		public const int CurZoneText9 = 278;
		public const int CurZoneText10 = 279;
		public const int CurZoneText11 = 280;
		public const int CurZoneText12 = 281;


		/// <summary>
		/// WestZoneText1 to WestZoneText12 hold 282 to 293, so WestZoneTextN is 281 + N
		/// (WestZoneText4 is 285). There is no WestZoneText0, so this run has twelve entries
		/// against the thirteen in the CurZoneText run above. Note that 281 itself belongs to
		/// CurZoneText12.
		/// </summary>
		public const int WestZoneText1 = 282;
		public const int WestZoneText2 = 283;
		public const int WestZoneText3 = 284;
		public const int WestZoneText4 = 285;
		public const int WestZoneText5 = 286;
		public const int WestZoneText6 = 287;
		public const int WestZoneText7 = 288;
		public const int WestZoneText8 = 289;
		public const int WestZoneText9 = 290;
		public const int WestZoneText10 = 291;
		public const int WestZoneText11 = 292;
		public const int WestZoneText12 = 293;
		/// <summary>
		/// These six validation keys run 294 to 299 without a gap. The numbers embedded in the
		/// names InvalidTimeMoreThan72 and InvalidTimeLessThan1 play no part in their values.
		/// </summary>
		public const int ValidTimeNoLessThanCurrentTime = 294;
		public const int ValidTimeNoMoreThanInValidTime = 295; //生效时间不能大于失效时间
		public const int InvalidTimeNoLessThanValidTime = 296;
		public const int InvalidTimeIsEmpty = 297; //失效时间不能为空
		public const int InvalidTimeMoreThan72 = 298;
		public const int InvalidTimeLessThan1 = 299;
		public const int FreshAir = 300;
		public const int OnlyMasterOperate = 301; //暂只支持主控操作
		public const int BindFreshAirTarget = 302;
		public const int TemperatureSource = 303;
		public const int HumiditySource = 304;
		public const int PM25Source = 305;
		/// <summary>
		/// CO2Source takes 408, not 306. TemperatureSource, HumiditySource and PM25Source hold 303
		/// to 305, and no field holds 306. 408 is the number right after LedNameTooLong at 407, so
		/// the four source keys cannot be reached by stepping one at a time from 303.
		/// </summary>
		public const int CO2Source = 408;
		public const int AddLogicNormallyModeFailed = 307;
		public const int CancelLogicNormallyModeFailed = 308;
		public const int CancelLogicNormallyModeFailed2 = 309;
		public const int IllegalNumber = 310;
		public const int Manual = 311;
		public const int BackgroundLightColor = 312;
		public const int AddSensorPMMsg = 313;
		public const int AutoModeForbiddenOperate = 314;
		/// <summary>
		/// These lowercase keys take 5418 to 5434. That continues the logic run that ends at
		/// theOutdoorUnit = 5417 near the bottom of the table, even though they are declared here
		/// among the 3xx keys. Where a field sits in the class has no effect on its value. Unlike
		/// the static readonly fields of the logic block, these are const.
		/// </summary>
		public const int airqualitysensor = 5418;
		public const int pm25 = 5419;
		public const int sensortemperature = 5420;
		public const int sensorhumidity = 5421;
		public const int co2 = 5422;
		public const int you = 5423;
		public const int liang = 5424;
		public const int cha = 5425;
		/// <summary>
		/// pmyou to pmzhongdu hold 5426 to 5429, and the co2 group right after holds 5430 to 5433.
		/// Both are unbroken runs of one-step values.
		/// </summary>
		public const int pmyou = 5426;
		public const int pmliang = 5427;
		public const int pmqingdu = 5428;
		public const int pmzhongdu = 5429;
		public const int co2qingxin = 5430;
		public const int co2huizhuo = 5431;
		public const int co2queyang = 5432;
		public const int co2yanzhongqueyang = 5433;
		public const int kongqizhiliang = 5434;
		/// <summary>
		/// Numbering of the small band resumes at 315, directly after AutoModeForbiddenOperate at
		/// 314. That confirms the 54xx block above is an insertion and not the band's continuation.
		/// </summary>
		public const int AirQuality = 315;
		/// <summary>
		/// AirQualitySensor (316) and airqualitysensor (5418) differ only in case but are separate
		/// fields with separate numbers. A caller that gets the case wrong compiles without
		/// complaint and reads the other key.
		/// </summary>
		public const int AirQualitySensor = 316;
		public const int ExcellentAirQuality = 317;
		public const int GoodAirQuality = 318;
		public const int LightPollution = 319;
		public const int Moderatelyolluted = 320;
		public const int HeavyPollution = 321;
		public const int SeriousPollution = 322;
		/// <summary>
		/// NormallyClosed to Bind continue the run from 323 to 329 without a gap.
		/// </summary>
		public const int NormallyClosed = 323;
		public const int Connection = 324;
		public const int AddSimpleMultifunctionMsg = 325;
		public const int AddSimpleEnvironmentMsg = 326;
		public const int LongPressButtonSwitch = 327;
		public const int AddMoreTip = 328;
		public const int Bind = 329;
		/// <summary>
		/// CanSelectDimmer and CanSelectRelay are static readonly while Bind at 329 and AcTargets
		/// at 332 around them are const. So these two, unlike their neighbours, cannot be used
		/// where a constant expression is required, such as a switch case label.
		/// </summary>
		public static readonly int CanSelectDimmer = 330;
		public static readonly int CanSelectRelay = 331;
		/// <summary>
		/// The const declarations resume here at 332 and run without a gap to AirerUp at 361.
		/// </summary>
		public const int AcTargets = 332;
		public const int BindEmptyTargets = 333;
		public const int SleepTime = 334;
		public const int UpdateBindList = 335;
		public const int Synchronization = 336;
		public const int SynchronizationFailed = 337;
		public const int DataCorrection = 338;
		public const int DataCorrectionFailed = 339;
		public const int DataCorrectionTip = 340;
		public const int NumTip = 341;
		public const int TNumTip = 342;
		public const int HNumTip = 343;
		public const int BindRemarkTip1 = 344;
		public const int BindRemarkTip2 = 345;
		public const int Iknown = 346;
		public const int Airer = 347;
		public const int Envoronment = 348;
		/// <summary>
		/// Each uSignalIcon field with a numeric suffix holds that same number (uSignalIcon352 is
		/// 352), and this run covers 349 to 354. The plain uSignalIcon declared further down holds
		/// 16022 instead, so a suffix-free name does not mean a suffix of 0.
		/// </summary>
		public const int uSignalIcon349 = 349;
		public const int uSignalIcon350 = 350;
		public const int uSignalIcon351 = 351;
		public const int uSignalIcon352 = 352;
		public const int uSignalIcon353 = 353;
		public const int uSignalIcon354 = 354;
		/// <summary>
		/// The Airer keys run 355 to 361 in declaration order. AirerUp is last at 361 and is not
		/// next to AirerDown at 356, so the pair is not adjacent by value.
		/// </summary>
		public const int AirerStop = 355;
		public const int AirerDown = 356;
		public const int AirerDry = 357;
		public const int AirerWind = 358;
		public const int AirerDisinfect = 359;
		public const int AirerLight = 360;
		public const int AirerUp = 361;
		/// <summary>
		/// AddDoorLockCalmFingerprint at 362 is const, as are the next three keys up to
		/// FaceIDUnlock at 365.
		/// </summary>
		public const int AddDoorLockCalmFingerprint = 362;

		public const int AddDoorLockFaceID = 363;
		public const int CalmFingerprintUnlock = 364;
		public const int FaceIDUnlock = 365;
		/// <summary>
		/// Starting at EntryFaceIDTip1 (366), fields switch back to static readonly through
		/// AirerMin at 385. EntryFaceIDTip1 to Tip4 hold 366 to 369, so TipN is 365 + N.
		/// </summary>
		public static readonly int EntryFaceIDTip1 = 366;
		public static readonly int EntryFaceIDTip2 = 367;
		public static readonly int EntryFaceIDTip3 = 368;
		public static readonly int EntryFaceIDTip4 = 369;
		public static readonly int EntryCalmFingerprint = 370;
		public static readonly int EntryFaceIDSuccess = 371;
		public static readonly int EntryCalmFingerprintSuccess = 372;
		public static readonly int FaceIDRemark = 373;
		public static readonly int CalmFingerprintRemark = 374;
		public static readonly int FaceIDMark = 375;
		public static readonly int CalmFingerprintMark = 376;

		/// <summary>
		/// uSignalIcon377 to uSignalIcon379 follow the same rule as the earlier run, with the
		/// suffix equal to the value. They are static readonly, while uSignalIcon349 to 354 above
		/// are const.
		/// </summary>
		public static readonly int uSignalIcon377 = 377;
		public static readonly int uSignalIcon378 = 378;
		public static readonly int uSignalIcon379 = 379;
		public static readonly int AirerDryTime = 380;
		public static readonly int AirerWindTime = 381;
		public static readonly int AirerDisinfectTime = 382;
		public static readonly int AirerDefault = 383;
		/// <summary>
		/// AirerHour and AirerMin (384, 385) are separate from Hour (13116), hour (5391) and Minute
		/// (13115). Each name keeps its own number.
		/// </summary>
		public static readonly int AirerHour = 384;
		public static readonly int AirerMin = 385;
		/// <summary>
		/// AirerFun at 386 returns to const. The three failure keys that follow take 387 to 389, in
		/// the same order as the AirerDryTime, AirerWindTime and AirerDisinfectTime keys at 380 to
		/// 382.
		/// </summary>
		public const int AirerFun = 386;
		public const int AirerDryTimeFailed = 387;
		public const int AirerWindTimeFailed = 388;
		public const int AirerDisinfectTimeFailed = 389;

		/// <summary>
		/// Pm2P5Sensor (390), PM25Source (305) and pm25 (5419) are three unrelated fields.
		/// CO2Sensor here at 391 is likewise separate from CO2Source (408) and co2 (5422).
		/// </summary>
		public const int Pm2P5Sensor = 390;
		public const int CO2Sensor = 391;
		public const int SetAirQualitySensorLight = 392;
		public const int CheckAirQualitySensorHistory = 393;
		public const int Pollution = 394;


		/// <summary>
		/// The LED keys run from 395 to 407 without a gap.
		/// </summary>
		public const int LEDSet = 395;
		public const int DeviceLED = 396;
		public const int LEDSetTime = 397;
		public const int Morning = 398;
		public const int Afternoon = 399;
		public const int GetLedTimeLost = 400;
		public const int LedClose = 401;
		public const int StartTimeEmpty = 402;
		public const int EndTimeEmpty = 403;
		public const int LedBindFull = 404;
		public const int LedBindTip1 = 405;
		public const int LedBindTip2 = 406;
		/// <summary>
		/// LedNameTooLong at 407 is the highest value declared in this stretch. Only CO2Source, at
		/// 408, lies above it in the small band.
		/// </summary>
		public const int LedNameTooLong = 407;

		/// <summary>
		/// A second band starts at 10000. No field holds a value between 408 and 5097, or between
		/// 5434 and 10000.
		/// </summary>
		public const int AppName = 10000;
		public const int Favorite = 10001;

		/// <summary>
		/// uSignalIcon is declared here between 10001 and 10100 but holds 16022. That value fills
		/// the single step between uSignalIconFlash (16021) and uRemind (16023) in the u-prefixed
		/// run much further down.
		/// </summary>
		public const int uSignalIcon = 16022;

		//Login注册修改重置密码
		public const int PhoneNum = 10100;
		/// <summary>
		/// The keys from PhoneNum at 10100 run up to LoginByAccountPWD_1 at 10145. Three numbers
		/// are skipped on the way: 10134, 10137 and 10141.
		/// </summary>
		public const int Email = 10101;
		public const int PleaseInputPhoneNum = 10102;
		public const int PleaseInputPWD = 10103;
		public const int Login = 10104;
		public const int LoginByCode = 10105;
		public const int Register = 10106;
		public const int PleaseInputEmail = 10107;
		public const int Search = 10108;
		public const int Complete = 10109;
		public const int LoginByAccountPWD = 10110;
		public const int SendVerificationCode = 10111;
		public const int SendVerificationCodeAgain = 10112;
		public const int PleaseComfirePWD = 10113;
		public const int SendVerificationCodeSuccess = 10114;
		public const int Confrim = 10115;
		public const int AccountHasBeenRegistered = 10116;
		public const int PARAMETEROREMPTY = 10117;
		public const int TwoPasswordInconsistency = 10118;
		/// <summary>
		/// VALIDCODEANDPHONENOEQUAL (10119) and ValidatorCode_ValidCodeAndPhoneNoEqual (18016) are
		/// separate fields with separate numbers. Switching a caller from one to the other changes
		/// which entry it refers to.
		/// </summary>
		public const int VALIDCODEANDPHONENOEQUAL = 10119;
		public const int RequestServerFailed = 10120;//请求服务器失败请稍候重试
		public const int RegisterSuccessTip = 10121;
		public const int WillAutoLogin = 10122;
		public const int ForgotPWD = 10123;
		public const int ComfirmReset = 10124;
		public const int ResetSuccess = 10125;
		public const int ResetScucessPleaseLogin = 10126;
		public const int PleaseSelectAreaCode = 10127;
		public const int NOTVERIFY = 10128;//登录账号未在服务端验证通过
		public const int NOTENABLE = 10129;//登录账号未在服务端启用
		public const int YOUDATANOISLOCALREGION = 10130;//当前用户账号所属区域不是本地区
		public const int USERNAMEORPWDERROR = 10131;//登录用户名或密码错误
		/// <summary>
		/// ACCOUNTNOEXISTS holds 10132, while uAccountNoExists holds 18024. The names differ only
		/// in case and prefix, but their values are far apart, and BindAccount_AccountNoExists
		/// (18018) and GetAccountInfo_AccountNoExists (18034) are further distinct keys.
		/// </summary>
		public const int ACCOUNTNOEXISTS = 10132;
		public const int PleaseInputVerificationCode = 10133;
		/// <summary>
		/// Logining takes 10135 after PleaseInputVerificationCode at 10133; no field holds 10134.
		/// </summary>
		public const int Logining = 10135;
		public const int CurrentlyTheUserIshHouseIsEmptyPleaseBuildANewHouseFirst = 10136;//您的当前用户下还未建有任何住宅,请先建立住宅

		/// <summary>
		/// TheEmailError takes 10138 after 10136, so 10137 is skipped.
		/// </summary>
		public const int TheEmailError = 10138;//email格式不正确
		public const int ThePhoneError = 10139;//手机号码不正确
		public const int ThePWDLengthError = 10140;//密码长度不正确
		/// <summary>
		/// NEWPASSWORDANDOLDPASSWORDEQUAL takes 10142 after ThePWDLengthError at 10140, skipping
		/// 10141. UpdatePassword_NewPasswordAndOldPasswordEqual (18025) and uNewPswAndOldPswIsEqual
		/// (15546) are separate keys with their own numbers.
		/// </summary>
		public const int NEWPASSWORDANDOLDPASSWORDEQUAL = 10142;//新密码和旧密码相同
		/// <summary>
		/// NORECORD at 10143 is separate from ValidatorCode_NoRecord at 18017.
		/// </summary>
		public const int NORECORD = 10143;//验证码不正确
		/// <summary>
		/// The _1 suffix is not an offset. ForgotPWD_1 is 10144, while ForgotPWD is 10123, and
		/// LoginByAccountPWD_1 is 10145, while LoginByAccountPWD is 10110.
		/// </summary>
		public const int ForgotPWD_1 = 10144;
		public const int LoginByAccountPWD_1 = 10145;

		/// <summary>
		/// HadSameRoom takes 10150; no field holds 10146 to 10149.
		/// </summary>
		public const int HadSameRoom = 10150;
		public const int SceneNameCannotBeNull = 10151;
		public const int ControlSceneFail = 10152;

		/// <summary>
		/// FAIL and SENDFAIL take 10155 and 10156, after ControlSceneFail at 10152; 10153 and 10154
		/// are skipped.
		/// </summary>
		public const int FAIL = 10155;
		public const int SENDFAIL = 10156;//发送失败

		/// <summary>
		/// This run covers 10160 to 10168, with 10162 and 10165 skipped.
		/// </summary>
		public const int TheAppVersionIsNewest = 10160;
		public const int Update = 10161;
		public const int UpdateAppFail = 10163;
		public const int Updating = 10164;
		public const int VersionCode = 10166;
		public const int SLA = 10167;
		public const int UpdateVersion = 10168;

		//功能 情景 自动化
		public const int Function = 11000;
		/// <summary>
		/// Scence holds 11001. scene (5169), Scene (80038) and uScence (15287) are further fields
		/// with similar names and their own numbers.
		/// </summary>
		public const int Scence = 11001;
		public const int Automation = 11002;

		/// <summary>
		/// The keys from NoFunction run 11010 to AC_Model_None at 11037 without a gap.
		/// </summary>
		public const int NoFunction = 11010;
		public const int Edit = 11011;
		public const int FunctionSetting = 11012;
		public const int EditInfo = 11013;
		public const int FunctionName = 11014;
		public const int BelongZone = 11015;
		public const int BelongDevice = 11016;
		/// <summary>
		/// UNKnown (11017), Unknown (18) and uUnKnown (15098) differ only in case or prefix and
		/// hold three different numbers.
		/// </summary>
		public const int UNKnown = 11017;
		public const int Share = 11018;
		public const int Shared = 11019;
		public const int SelectIcon = 11020;
		public const int Save = 11021;
		/// <summary>
		/// TIP (11022), Tip (113) and tip (5099) are three distinct fields. The casing written at
		/// the call site decides which number is used.
		/// </summary>
		public const int TIP = 11022;
		/// <summary>
		/// Cancel (11023), cancel (5097), uCancel (15016) and StringPublicCancel (80139) are four
		/// distinct keys. Only uCancel shares its number with another field, ID_15016.
		/// </summary>
		public const int Cancel = 11023;
		public const int NoScene = 11024;
		public const int Setting = 11025;
		public const int Delay = 11026;
		public const int ConfirmDelete = 11027;
		public const int AddScence = 11028;
		public const int SceneName = 11029;
		public const int PleaseInputSceneName = 11030;
		public const int AddScentTargetAction = 11031;
		public const int SelectZone = 11032;
		public const int SelectScenePic = 11033;
		public const int DeleteFunction = 11034;
		public const int AddFunction = 11035;
		public const int AddDelayTime = 11036;
		public const int AC_Model_None = 11037;
		/// <summary>
		/// UnknowDevice and the two sensor keys sit alone at 12100, 12110 and 12111, with nothing
		/// between them.
		/// </summary>
		public const int UnknowDevice = 12100;
		public const int TemperatureSensor = 12110;
		public const int HumiditySensor = 12111;
		/// <summary>
		/// The IASZone_Statu keys run 12500 to 12507 in declaration order, so each is 12500 plus
		/// its position in the list.
		/// </summary>
		public const int IASZone_Statu_HavePerson = 12500;
		public const int IASZone_Statu_NoPerson = 12501;
		public const int IASZone_Statu_HaveWater = 12502;
		public const int IASZone_Statu_Normal = 12503;
		public const int IASZone_Statu_Open = 12504;
		public const int IASZone_Statu_Close = 12505;
		public const int IASZone_Statu_Alarm = 12506;
		public const int IASZone_Statu_Safe = 12507;

		//Room
		public const int RoomList = 13100;
		/// <summary>
		/// From RoomList at 13100 to TheSceneIsDelaying at 13149 the values run without a gap.
		/// </summary>
		public const int SelectFloor = 13101;
		public const int ChangeHome = 13102;
		public const int NewAccountNeedBingGW = 13103;
		public const int AddSmartGW = 13104;
		public const int EditRoom = 13105;
		public const int RoomName = 13106;
		public const int BelongFloor = 13107;
		/// <summary>
		/// Temperature (13108), temperature (5209), uTemperature (15768) and TemperatureXm (80041)
		/// are separate keys, and the Humidity names follow the same pattern.
		/// </summary>
		public const int Temperature = 13108;
		public const int Humidity = 13109;
		public const int Current = 13110;
		/// <summary>
		/// Open and Close hold 13111 and 13112. The logic-band open and close hold 5180 and 5181,
		/// and CLose in the small band holds 182.
		/// </summary>
		public const int Open = 13111;
		public const int Close = 13112;
		public const int NotOpen = 13113;
		/// <summary>
		/// Second, Minute and Hour hold 13114 to 13116. second (5217), minute (5216), hour (5391),
		/// uSecond (15825) and uMinute (15824) are distinct fields.
		/// </summary>
		public const int Second = 13114;
		public const int Minute = 13115;
		public const int Hour = 13116;
		public const int Unallocated = 13117;
		public const int AllSelect = 13118;
		public const int AddTo = 13119;
		public const int TheRoomIsSharedNotAllowedToOperate = 13120;
		public const int NotSelectZone = 13121;
		public const int SelectTimeForAction = 13122;
		public const int Later = 13123;
		/// <summary>
		/// Delete holds 13124. uDelete (15101), ID_Delete (80209) and del (5122) are separate keys.
		/// </summary>
		public const int Delete = 13124;
		public const int Shut = 13125;
		public const int SelectFanMode = 13126;
		/// <summary>
		/// Fan_Low, Fan_Middle and Fan_Height hold 13127 to 13129. The logic-band logiclow,
		/// logicmedium and logichigh hold 5355 to 5357.
		/// </summary>
		public const int Fan_Low = 13127;
		public const int Fan_Middle = 13128;
		public const int Fan_Height = 13129;
		public const int SelectMode = 13130;
		/// <summary>
		/// The five Mode_ keys run Auto, Cool, Heat, Dry, FanOnly at 13131 to 13135. The uMode_
		/// keys further down run Cool, Heat, Auto, FanOnly, Dry at 15849 to 15853, so no single
		/// offset maps one set onto the other: Auto is +2720 but Cool is +2717.
		/// </summary>
		public const int Mode_Auto = 13131;
		public const int Mode_Cool = 13132;
		public const int Mode_Heat = 13133;
		public const int Mode_Dry = 13134;
		public const int Mode_FanOnly = 13135;
		public const int IndoorTemperature = 13136;
		public const int TheACIsClose = 13137;
		public const int AddSceneFail = 13138;
		public const int TheSceneHadExist = 13139;

		public const int Editor = 13140;
		public const int EditorScene = 13141;
		public const int UnallocatedArea = 13142;
		public const int FunctionType = 13143;
		public const int FailedPleaseTryAgain = 13144;
		public const int Success = 13145;
		public const int LocalPicture = 13146;
		public const int Photograph = 13147;
		public const int MyAblums = 13148;
		public const int TheSceneIsDelaying = 13149;


		//AC
		public const int SelectSwing = 13500;
		/// <summary>
		/// Swing_Auto to Swing_Fifth hold 13501 to 13506, after SelectSwing at 13500. NeedCleanAC
		/// takes 13511, so 13507 to 13510 are skipped.
		/// </summary>
		public const int Swing_Auto = 13501;
		public const int Swing_First = 13502;
		public const int Swing_Second = 13503;
		public const int Swing_Thrid = 13504;
		public const int Swing_Fourth = 13505;
		public const int Swing_Fifth = 13506;
		public const int NeedCleanAC = 13511;

		//AddFunction
		public const int NoFunction_Tip = 13600;
		/// <summary>
		/// From NoFunction_Tip at 13600 the values run without a gap to
		/// CorrespondingDeviceInTemplate at 13681, across several screen groups.
		/// </summary>
		public const int NoScene_Tip = 13601;
		public const int No = 13602;
		public const int Getting = 13603;
		public const int CurrentLightLevel = 13604;
		public const int Templation = 13605;
		public const int Reading = 13606;

		//territory
		public const int AddResidence = 13607;
		public const int CreatNewResidence = 13608;
		public const int Customize = 13609;
		public const int ProgramName = 13610;
		public const int PleaseInputProgramName = 13611;
		public const int FloorNo = 13612;
		public const int BetweenOneAndHundred = 13613;
		public const int UnitNo = 13614;
		public const int HouseholdsNo = 13615;
		public const int HouseholdsNoTip = 13616;
		public const int HouseholdsNoExample = 13617;
		public const int SelectCreatMode = 13618;
		public const int Way = 13619;
		public const int HadTemplate = 13620;
		public const int NotHadTemplate = 13621;
		public const int NotHadDeviceToCreat = 13622;
		public const int HadDeviceToCreat = 13623;
		public const int CustomCreatNewResidence = 13624;
		public const int CustomName = 13625;
		public const int CustomContent = 13626;
		public const int ResidenceSettion = 13627;
		public const int NotTemplateAndHadDevice = 13628;
		public const int HadTemplateAndHadDevice = 13629;
		public const int NotTemplateAndNotDevice = 13630;
		public const int Area = 13631;
		public const int DeviceAndFunction = 13632;
		public const int FloorCount = 13633;
		public const int RoomCount = 13634;
		public const int DeviceCount = 13635;
		public const int FunctionCount = 13636;
		public const int NotScreanGateway = 13637;
		public const int RouterGateway = 13638;
		public const int AddGatewayByNetworkCable = 13639;
		public const int AddGatewayByWifi = 13640;
		public const int DeviceList = 13641;
		public const int HadScanDeviceCount = 13642;
		public const int An = 13643;
		public const int CancelSearch = 13644;
		public const int Signal = 13645;
		public const int UnBind = 13646;
		public const int FactoryNameOfEquipmen = 13647;
		public const int DeviceNoteName = 13648;
		public const int ClickAndEditorRoomAndNote = 13649;
		public const int GatewaySelect = 13650;
		public const int SceneList = 13651;
		public const int NotScenePleaseAdd = 13652;
		public const int Virtual = 13653;
		public const int Local = 13654;
		public const int Remote = 13655;
		public const int ResidenceList = 13656;
		public const int SearchResidenceKeyWorld = 13657;
		public const int ResidenceName2 = 13658;
		public const int EditorTime = 13659;
		public const int ConfirmSwitch = 13660;
		public const int PleaseInputCustomName = 13661;
		public const int PleaseInputCustomContent = 13662;
		public const int Default = 13663;
		public const int FromNearToFar = 13664;
		public const int FromFarToNear = 13665;

		//resicenesAndgateway
		public const int GobackToHomePage2 = 13666;
		public const int SaveTemplateDataToApp2 = 13667;
		public const int SaveBackDataToApp2 = 13668;
		public const int SaveLocalBackDataSuccess = 13669;
		public const int BackUpDataIsEsixtAndPickUp = 13670;
		public const int NotHadTemplateDataToSelect = 13671;
		public const int SelectTemplate = 13672;
		public const int HadSelectTemplate = 13673;
		public const int PleaseSelectTemplate = 13674;
		public const int HadNotSelectTemplateAndGoBack = 13675;
		public const int CorrespondingGatewayInTemplate = 13676;
		public const int CancelBinded = 13677;
		public const int HadNotSelectTemplateAndGoBack2 = 13678;
		public const int DeviceCountInTemplate = 13679;
		public const int PleaseSelectTemplateDevice = 13680;
		public const int CorrespondingDeviceInTemplate = 13681;
		/// <summary>
		/// Template takes 13683 after 13681, so 13682 is held by no field.
		/// </summary>
		public const int Template = 13683;
		public const int DeleteDeviceMsg2 = 13684;
		public const int TemplateCountAndDeviceCountIsNotEqualMsg = 13685;
		public const int ImportFunctionAndScene = 13686;
		public const int IsExsitNotSelectTemplateDevice = 13687;
		public const int PhoneSendToGateway = 13688;
		public const int GatewaySendToDevice = 13689;
		public const int EstimatedTotalTime = 13690;
		public const int OneClickImport = 13691;
		public const int TemplateDataIsLostPleaseReSetMsg = 13692;
		public const int PleaseSelectgatewayTemplateBefore = 13693;
		public const int DeviceAndTemplateAlreadyMatchExactly = 13694;
		public const int LocalBackup = 13695;
		public const int CloudBackup = 13696;
		public const int RecoverToLocation = 13697;
		public const int UplaodToCloud = 13698;
		public const int DownLoadToApp = 13699;
		public const int ComfirmDownLoadThisBackupToApp = 13700;
		public const int PleaseClickTopMenuAndResetProgramType = 13701;
		public const int ComfirmUploadBackupToCloud = 13702;
		public const int DownLoadBackuoSuccess = 13703;
		public const int ComfirmRecoverBackupToLocation = 13704;
		public const int HandoverToUser = 13705;
		public const int AuthorizedToCommissioningPersonnel = 13706;
		public const int AllocationOfHousing = 13707;
		public const int SwitchResidence2 = 13708;
		public const int LocalTemplate = 13709;
		public const int CloudTemplate = 13710;
		public const int NotHadTemplateInLocal = 13711;
		public const int ImportTemplateSuccess = 13712;
		public const int AllFUnctionAndSceneHadImported = 13713;
		public const int ImportTemplateFail = 13714;
		public const int ViewReason = 13715;
		public const int ExportTextExplain = 13716;
		public const int DoNotHadAddedRoom = 13717;
		public const int NotHadTemplateInDb = 13718;
		public const int DownLoadSuccess = 13719;
		public const int DownLoadFail = 13720;
		public const int SaveToColund = 13721;
		public const int PleaseInputTemplateName = 13722;
		public const int TheTemplateNameIsEsixt = 13723;
		public const int UploadTemplateSuccess = 13724;
		public const int UploadTemplateFail = 13725;
		public const int ThisAccountHasNoAuthorityToLogin = 13726;
		public const int DownloadTemplateFail = 13727;
		/// <summary>
		/// From here some keys in this run carry a u prefix. The prefix is part of the name and has
		/// no bearing on the value, which simply continues the run.
		/// </summary>
		public const int uEditorResidenceNameFail = 13728;
		public const int uEditorResidenceAreaFail = 13729;
		public const int uYouCannotTransferOwnershipToYourself = 13730;
		public const int uYouCanotDelegateToYourself = 13731;
		/// <summary>
		/// uAuthorizedAccount at 13732 ends this run. No field holds a value from 13733 to 14999.
		/// </summary>
		public const int uAuthorizedAccount = 13732;

		/// <summary>
		/// The 15000 run starts with PswLengthMsg. It reaches 16233 with many skipped numbers, and
		/// some values declared out of order.
		/// </summary>
		public const int PswLengthMsg = 15000;
		public const int PswLowerMsg = 15001;
		public const int PswUpperMsg = 15002;
		public const int PswNumberMsg = 15003;
		public const int uOperationFailed = 15004;
		public const int DeviceManagement = 15005;

		public const int MenberManagement = 15006;
		public const int MenberList = 15007;
		public const int MenberAuthority = 15008;
		public const int RemoteManipulation = 15009;
		public const int uHadSharedDevice = 15010;
		public const int uShared2 = 15011;
		public const int RemoveBotton = 15012;
		public const int RemoveMenberAndDonotUserBindGatewayDevice = 15013;
		/// <summary>
		/// OperationMsg takes 15015 after 15013, skipping 15014. The next key, uCancel at 15016,
		/// also has its number held by ID_15016 near the end of the table.
		/// </summary>
		public const int OperationMsg = 15015;
		public const int uCancel = 15016;
		public const int uAllDelete = 15017;
		public const int uAllRead = 15018;

		//ForgotPassword
		public const int InputCaptcha = 15019; //请输入验证码
		public const int SetCodeToEmail = 15020; //将验证码发送至：
		/// <summary>
		/// uVerificationCodeErrorInputAgain takes 15022 after SetCodeToEmail at 15020; no field
		/// holds 15021.
		/// </summary>
		public const int uVerificationCodeErrorInputAgain = 15022;
		public const int RepeatSend1 = 15023; //重复发送(
		public const int RepeatSend2 = 15024;//)
		public const int uChangedPassword = 15025;
		public const int InputOldPswAndNext = 15026;
		public const int uOldPassword = 15027;
		public const int ForgotPasswordMsg = 15028;
		public const int InputNewPassword = 15029;
		public const int RepeatInputPassword = 15030;
		public const int DoEditor = 15031;
		public const int PleaseInputOldPsw = 15032;
		public const int PleaseInputConfirmPsw = 15033;
		public const int SecondPswNotEqual1 = 15034;
		public const int ForgotPassword = 15035;

		//PersonalCententPage_NOLOGIN
		public const int uInputEmailOrPhoneNumber = 15036;
		/// <summary>
		/// EmailAndPhone and UserCenter continue directly from uInputEmailOrPhoneNumber at 15036.
		/// </summary>
		public const int EmailAndPhone = 15037;
		public const int UserCenter = 15038;
		public const int ResidenceManagement = 15039;

		//More
		public const int SafetyManagement = 15040; //安全设置
		public const int uDataBackup = 15041;
		public const int Suggestions = 15042;
		public const int uAboutMe = 15043;

		//Gateway
		public const int uGateWay = 15044;

		//AddGatewayPage
		public const int uAddGateway = 15045;
		public const int uWiredGateway = 15046;
		public const int uWirelessGateway = 15047;

		//LoadGatewaylist
		public const int uAddWiredGateway = 15048;
		/// <summary>
		/// uNextway takes 15049. The key before it, uAddWiredGateway at 15048, also has its number
		/// held by ID_15048 near the end of the table.
		/// </summary>
		public const int uNextway = 15049;

		//GatewaySearchingPage
		public const int uStopSearch = 15050;
		public const int uGatewaySearching = 15051;
		public const int uPleaseWait = 15052;
		public const int ConfirmLineConnectMsg = 15053;
		public const int uGatewayName = 15054;
		public const int uResidenceName = 15055;
		public const int uFinish = 15056;

		//GatewayList
		public const int uGatewayList = 15057;
		public const int LoadingMsg = 15058;
		public const int ErrorTip = 15059;
		public const int OkMsg = 15060;
		public const int NormalTip = 15061;
		public const int uReBindAgain = 15062;
		public const int uBinded = 15063;
		public const int uOnline = 15064;
		public const int uOffLine = 15065;
		public const int ReBindingMsg = 15066;
		public const int GatewayLoading = 15067;

		//Home
		public const int uSearch = 15068;
		public const int uDevice = 15069;
		public const int uFunction = 15070;
		public const int uLight = 15071;
		public const int uManagement = 15072;
		public const int uAll = 15073;

		//AddDevice
		public const int uAddDevice = 15074;
		/// <summary>
		/// uDeviceSearching takes 15076 after uAddDevice at 15074, and uCurtainMotor below takes
		/// 15079. The numbers in between are filled only in part: 15083 and 15084 are assigned
		/// further down to uSharedDevice and uUnallocated.
		/// </summary>
		public const int uDeviceSearching = 15076;
		public const int uCurtainMotor = 15079;

		//AddDeviceOKPage
		public const int uDeviceType = 15085;
		/// <summary>
		/// uDeviceInfo continues from uDeviceType at 15085. The neighbouring uFirmwareUpdate at
		/// 15088 shares its number with ID_15088 near the end.
		/// </summary>
		public const int uDeviceInfo = 15086;
		public const int uDeviceName = 15087;
		public const int uFirmwareUpdate = 15088;
		public const int uAddDeviceSuccess = 15089;
		public const int uMoreSettion = 15090;
		public const int uConfigureDevice = 15092;
		public const int uOutputCircuitList = 15093;
		public const int uFunctionSettingUp = 15094;
		public const int uBackupName = 15095;
		public const int uBelongArea = 15096;
		public const int uSelectRoom = 15097;
		public const int uUnKnown = 15098;

		//DeviceSettingPage
		public const int uDeviceNameMastInput = 15099;
		public const int uEditor = 15100;
		public const int uDelete = 15101;
		public const int uShowDoDeleteMsg = 15102;
		public const int uSwitchGear = 15103;
		/// <summary>
		/// uClickTopRightToAdd takes 15106 after uSwitchGear at 15103, so 15104 and 15105 are
		/// skipped.
		/// </summary>
		public const int uClickTopRightToAdd = 15106;

		//GatewaySetting
		public const int uGatewayNameMastInput = 15107;
		/// <summary>
		/// Administrator holds 15108 with no u prefix, among u-prefixed keys on both sides. It is a
		/// different key from uAdministratorPassword and uAdministratorAuthorization.
		/// </summary>
		public const int Administrator = 15108;
		public const int uMember = 15109;
		public const int uAtHomeGarrison = 15110;
		public const int uRemoveHomeGarrison = 15111;
		public const int uWithdrawGarrison = 15112;
		public const int uSensorStatu = 15113;
		public const int uGarrisonAreaList = 15114;
		public const int uSecurityLog = 15115;
		public const int uPasswordSettion = 15116;
		public const int uInputWithdrawGarrisonMsg = 15117;

		//GatewaySafePasswordSettionPage
		public const int uPleaseInputPsw = 15118;
		public const int uSafetyPasswordSettion = 15119;
		public const int uSafetyPassword = 15120;
		public const int uCoercePassword = 15121;

		//GatewaySafeSystemPasswordSettionPage
		public const int uSystemPasswordSettion = 15122;
		public const int uPleaseInputSystemPassword = 15123;
		public const int uPassword = 15124;
		public const int uConfirmPassword = 15125;
		public const int uSafetyPasswordRefreshMsg = 15126;
		public const int uPleaseInputNewSafetyPassword = 15127;
		public const int uPleaseInputNewPassword = 15128;
		public const int uPleaseRepeatInputNewPassword = 15129;
		public const int uOldPsswordIsError = 15130;

		//GatewaySafeCoercePasswordSettionPage
		public const int uCoercePasswordSettion = 15131;
		public const int uContactSettion = 15132;
		public const int uCoercePasswordRefreshMsg = 15133;
		public const int uPleaseInputCoercePassword = 15134;
		public const int uContactInCoerceStatu = 15135;
		public const int uPleaseInputPhoneNumber = 15136;
		public const int u24HourSectors = 15137;
		public const int uMuteSectors = 15138;
		public const int uOtherSectors = 15139;
		public const int uInteriorSectors = 15140;
		public const int uPerimeterSectors = 15141;
		public const int uInAndOutSectors = 15142;

		//GatewaySafeGarrisonConfigurePage
		public const int uSettion = 15143;


		//PersonalInfomationPage
		public const int uPersonalInfo = 15144;
		public const int uMemberHadActionAuthority = 15145;
		public const int uAccountInfo = 15146;
		public const int uUserName = 15147;
		public const int uEmail = 15148;
		public const int uPhone = 15149;
		public const int uEditor2 = 15150;
		public const int uBinding = 15151;
		public const int uPasswordSafety = 15152;
		public const int uTouchIDCheck = 15153;
		public const int uNeedFingerprintAfterActionProgram = 15154;
		public const int uSignOut = 15155;

		//BindingEmailPage
		public const int uEditorEmail = 15156;
		public const int uPleaseInputOldEmailReceivedCode = 15157;
		public const int uVerificationCode = 15158;
		public const int uPleaseInputVerificationCode = 15159;
		public const int uSendVerificationCode = 15160;
		public const int uVerification = 15161;
		public const int uNewEmail = 15162;
		public const int uPleaseInputEmail = 15163;
		public const int uBindEmailSuccess = 15164;
		public const int uThisIsNotEmailType = 15165;

		//BindingPhoneNumberPage
		public const int uEditorPhoneNumber = 15166;
		public const int uNewPhoneNumber = 15167;
		public const int uThisIsNotPhoneNumberType = 15168;
		public const int uBindPhoneNumberSuccess = 15169;
		public const int uPleaseInputOldPhoneReceivedCode = 15170;

		public const int uPasswordIsHadChangedAndLoginAgain = 15171;

		//BrouseDeviceByMemberPage
		public const int uScanQRcode = 15172;
		public const int uInputAccount = 15173;
		public const int uAddMember = 15174;
		public const int uPleaseInputAddMenberID = 15175;
		public const int uEmailOrPhoneNumber = 15176;
		public const int uPleaseInputAddMemberId = 15177;
		public const int uMemberInformation = 15178;
		public const int uPleaseConfirmAccoutIsRightAndClick = 15179;
		public const int uConfirmAdd = 15180;
		public const int uAddMemberSuccess = 15181;
		public const int uConfigureSharedContent = 15182;
		/// <summary>
		/// uSharedDevice and uUnallocated hold 15083 and 15084, well below the 15182 to 15187
		/// values around them. Those two numbers sit in the gap between uCurtainMotor (15079) and
		/// uDeviceType (15085). Meanwhile 15183 and 15184 are held by no field.
		/// </summary>
		public const int uSharedDevice = 15083;
		public const int uUnallocated = 15084; //未分配房间的配件
		/// <summary>
		/// uConfigureSharedDevice resumes this group at 15185, after uConfigureSharedContent at
		/// 15182.
		/// </summary>
		public const int uConfigureSharedDevice = 15185;
		public const int uConfigureSharedRoom = 15186;
		public const int uAreaList = 15187;
		public const int uShared = 15188;
		public const int uHadSetBypass = 15189;
		public const int uAddSensor = 15190;
		public const int uGarrison = 15191;
		public const int uUpSubAccountLevel = 15192;
		public const int uDownSubAccountLevel = 15193;
		public const int uMemberAuthorization = 15194;
		public const int uMemberAuthorizationSuccess = 15195;
		public const int uSubAccountLevelIsUp = 15196;
		public const int uConfirmRemoveMember = 15197;
		public const int uRefresh = 15198;
		public const int uDeviceNotAssignedRoom = 15199;

		//RenameForgrCurnonInformationPage
		public const int uCreatResidence = 15200;
		public const int uEditorResidence = 15201;
		public const int uPleaseInputResidenceName = 15202;
		public const int uDoNotDeleteLastResidence = 15203;

		//ResidenceManage
		public const int uBreakSettion = 15204;

		//SecondAuthenticationPage
		public const int uInputSafetyPassword = 15205;
		public const int uInputSafetyPasswordIsError = 15206;

		//BackupAndRecoverListPage
		public const int uBackupAndRecover = 15220;
		/// <summary>
		/// uDownLoadAndRecoverMsg continues from uBackupAndRecover at 15220. No field holds 15207
		/// to 15219, between uInputSafetyPasswordIsError at 15206 and that key.
		/// </summary>
		public const int uDownLoadAndRecoverMsg = 15221;
		public const int uDoDeleteBackupMsg = 15222;
		public const int uAddBackup = 15223;

		//AddBackupListPage
		public const int uEditorBackup = 15224;
		public const int uBackup = 15225;
		public const int uPleaseInpuBackupName = 15226;
		public const int uFileRecoverSuccess = 15227;

		//PropertyPage
		public const int uAlarmTargetSettion = 15246;
		/// <summary>
		/// The PropertyPage keys start at 15246. No field holds 15228 to 15245, after
		/// uFileRecoverSuccess at 15227.
		/// </summary>
		public const int uTargetViewAlarmAfterZoonAlarm = 15247;
		public const int uInformationPush = 15248;
		public const int uAddTarget = 15249;



		/// <summary>
		/// uAddAlarmTarget at 15250 continues directly from uAddTarget at 15249. The blank lines
		/// above do not mark a gap in the numbers.
		/// </summary>
		public const int uAddAlarmTarget = 15250;
		public const int uList = 15251;
		public const int uPleaseInputUserName = 15252;
		public const int uNowVersion = 15253;
		public const int uVersionInformation = 15254;
		public const int uUserNameSaveSuccess = 15255;
		public const int uIsMostNewVersion = 15256;
		public const int uUnBinded = 15257;
		public const int uUnBindedMsg = 15258;
		public const int uDeviceReNameFail = 15259;
		public const int uGatewayReNameFail = 15260;
		public const int uSetHomeIdToGatewayFail = 15261;
		public const int uDeviceDeleteFail = 15262;
		public const int uGetSafetyInfoFail = 15263;
		public const int uAddNewZoneFail = 15264;
		public const int uAddDeviceToZoneFail = 15265;
		/// <summary>
		/// uVersionAbbreviation at 15266 ends an unbroken run that began at uAddAlarmTarget
		/// (15250).
		/// </summary>
		public const int uVersionAbbreviation = 15266;


		//UpdateGatewayPage
		public const int uNEW = 15267;
		public const int uDownLoadNow = 15268; //立即下载固件
		/// <summary>
		/// This group of download and update keys runs 15269 to 15277 without a gap. uDownLoadNow
		/// just above holds 15268.
		/// </summary>
		public const int uCoordinatorFirmwareDownLoading = 15269;
		public const int uGatewayFirmwareDownLoading = 15270;
		public const int uCoordinatorFirmwareDownLoadFail = 15271;
		public const int uGatewayFirmwareDownLoadFail = 15272;
		public const int uGatewayUpdating = 15273;
		public const int uCoordinatorUpdating = 15274;
		public const int uCoordinatorUpdatingFail = 15275;
		public const int uGatewayUpdatingFail = 15276;
		public const int uGatewayUpdateSuccess = 15277;
		/// <summary>
		/// uLevelUp at 15278 is also the value of ID_15278 near the end of the table. A static
		/// readonly copy like that cannot stand in for this const where a constant expression is
		/// needed.
		/// </summary>
		public const int uLevelUp = 15278;//立即升级
		/// <summary>
		/// uGetGatewayVersionFail takes 15280, so 15279 is skipped.
		/// </summary>
		public const int uGetGatewayVersionFail = 15280;
		public const int uDownLoading = 15281; //正在下载，请等待…
		public const int uDownLoadFinished = 15282;
		public const int uGatewayLevelUpFail = 15283;
		public const int uReLevelUp = 15284;
		public const int uReDownLoad = 15285;
		public const int uFirmwareDownLoadFinished = 15286;

		//GatewayFunctionListPage
		public const int uScence = 15287;

		//DeviceUpdatePage
		public const int uCurrentLandingNotAskAgain = 15288;
		public const int uGatewayIsNotLinkAndCheckNetwork = 15289;
		/// <summary>
		/// From here through uUpdatedWasStoped at 15300, every number except 15291
		/// (uGetGatewayInfoFail) is also held by an ID_ field of the same number near the end.
		/// Either name gives the same number.
		/// </summary>
		public const int uDeviceFirmwareDownLoading = 15290;
		public const int uGetGatewayInfoFail = 15291;
		public const int uDeviceFirmwareDownLoadFail = 15292;
		public const int uDeviceUpdating = 15293;
		public const int uDeviceUpdatingFail = 15294;
		public const int uDeviceUpdateSuccess = 15295;
		public const int uLostUpdateFileAndReDownLoad = 15296;
		public const int uHadDeviceUpdatingAndDoAgain = 15297;//正在升级过程中如果退出或继续升级，请重新开启升级
		public const int uErrorUpdateFirmwareFile = 15298;//升级固件文件错误
		public const int uUpdateFirmwareFileNotEnough = 15299;//升级固件文件不足
		public const int uUpdatedWasStoped = 15300;
		/// <summary>
		/// uGatewayUpdateSuccessAndReLoad takes 15302; no field holds 15301.
		/// </summary>
		public const int uGatewayUpdateSuccessAndReLoad = 15302;

		//SecurityAlarmPage
		public const int uNotAction = 15303;
		public const int uSimpleOpen = 15304;
		public const int uSimpleClose = 15305;
		public const int uAddAlarmTargetFail = 15306; //新增警示目标失败
		public const int uWaitting = 15307;
		public const int uLevelUping = 15308;
		public const int uDeleteAlarmTargetFail = 15309;
		public const int uBypass = 15310;
		public const int uSetByPassStatuFail = 15311;
		public const int uByPassFailAndSystemInWithdrawGarrisonStatu = 15312;
		public const int uSensorSettion = 15313;
		public const int uDelayedSettion = 15314;

		//SecurityDelayedTimeSettionPage
		public const int uThisFunctionOnlyInAndOutSectors = 15315;
		public const int uInDelayed = 15316;
		public const int uOutDelayed = 15317;
		/// <summary>
		/// uNothing at 15318 is also the value of ID_15318 near the end of the table.
		/// </summary>
		public const int uNothing = 15318;
		public const int uGetActionAuthorityFail = 15319;
		public const int uRemoveGarrisonFail = 15320;
		public const int uChangedGarrisonModeFail = 15321;
		public const int uRemoveGarrisonSuccess = 15322; //成功解除网关布防状态
		public const int uGarrisonModeIsNotEsixt = 15323;
		public const int uUserPasswordIsError = 15324;
		public const int uNowGarrisonCanNotRemove = 15325; //当前布防状态下无法解放，请使用安全密码强制解放
		public const int uSafetyDeviceDoNotReady = 15326; //安防设备准备未准备好,请再次确认
		public const int uOtherGarrisonIsActtion = 15327;
		public const int uGarrisonModeElementCanNotLostFunction = 15328; //模式元素丢失，设备缺失功能无法配置此模式
		public const int uSetAtHomeGarrisonSuccess = 15329; //设置在家布防成功
		public const int uSetRemoveHomeGarrisonSuccess = 15330; // 设置\n离家布防成功 
		public const int uSetGarrisonSuccess = 15331; //设置布防（独有）成功
		public const int uConfirmDoRemoveGarrison = 15332;
		public const int uSetInformationPushFail = 15333; //配置信息推送失败
		public const int uGetDelayTimeFail = 15334;
		public const int uSetDelayTimeFail = 15335;

		//GatewaySafePasswordSettionPage
		public const int uAdministratorPassword = 15336;
		public const int uPleaseInputAdministratorPassword = 15337;
		public const int uNewPassword = 15338; //已有管理员密码可不填
		public const int uChangedAdministratorPasswordFail = 15339;
		public const int uPasswordLengthIsError = 15340;
		public const int uAdminPasswordRefreshMsg = 15341;

		//GatewaySafeSystemPasswordSettionPage
		public const int uUserPasswordSettion = 15342;
		public const int uGetSafetyPasswordFail = 15343;
		public const int uAlreadySettion = 15344;
		public const int uNotHadSettion = 15345;
		public const int uAddPassword = 15346;
		public const int uPleaseInputUserPassword = 15347;
		public const int uSetSafetyPasswordSuccess = 15348;
		public const int uChangedUserPasswordFail = 15349;
		public const int uUserPasswordCountIsMax = 15350; //系统密码个数已达上限
		public const int uUserPasswordIsRepeat = 15351;

		//GatewaySafeCoercePasswordSettionPage
		public const int uGetCoercePhoneNumberFail = 15352;
		public const int uChangedCoercePasswordFail = 15353;
		public const int uCoercePhoneNumberRefreshMsg = 15354;
		public const int uChangedCoercePhoneNumberFail = 15355;
		public const int uNowDoNotHadGarrison = 15356; //当前系统处于未布防状态,无法配置联系人
		public const int uAdministratorPasswordIsError = 15357;
		public const int uContactPersion = 15358; //联系人
		public const int uAddContactPersion = 15359; //增加联系人
		public const int uDeleteCoercePhoneNumberFail = 15360;
		public const int uPleaseInputContactWay = 15361;

		//GatewayHomePage
		public const int uDeviceInittingPleaseWait = 15362;
		public const int uGarrisonInfoInittingPleaseWait = 15363;
		public const int uConnectToGatewayPleaseWait = 15364;
		public const int uThePhoneNumIsRepeat = 15365; //联系人电话号码重复
		public const int uFileRecoverFail = 15366;//还原文件失败
		public const int uCreatBackupNameFail = 15367;//创建云端备份信息失败
		public const int uFileUpLoadFail = 15368;//文件上传失败
		public const int uEditorBackupNameFail = 15369;//修改备份名称失败
		public const int uDeleteBackupFail = 15370;//删除备份文件失败
		public const int uVirtualFirmwareDownLoading = 15371;
		public const int uVirtualFirmwareDownLoadFail = 15372;
		public const int uVirtualUpdating = 15373;
		public const int uVirtualUpdatingFail = 15374;
		public const int uGatewayUnBindFail = 15375;//移除网关失败，请稍后再次尝试

		//GatewayHomePage
		public const int uMostNewVersion = 15376;//已是最新版本
		/// <summary>
		/// uFirmwareVersion at 15377 is also the value of ID_15377 near the end. uOpeningCurtain
		/// below takes 15379, leaving 15378 without a field.
		/// </summary>
		public const int uFirmwareVersion = 15377;//点击查看新版本固件

		//CurtainIocnFrament
		public const int uOpeningCurtain = 15379;

		//MyShareContentIconPage
		public const int uMotionSensor = 15380;//人体检测传感器

		//UpdateDevicePage
		public const int uConfirmWantToStopUpdate = 15383;//确定要放弃升级配件正在进行的进程吗？
		/// <summary>
		/// uResponseTimeoutsAndUpdateFail (15384) and uConfirmWantToStopUpdate just above it
		/// (15383) are both also held by ID_15384 and ID_15383 near the end.
		/// </summary>
		public const int uResponseTimeoutsAndUpdateFail = 15384;//响应超时 升级失败

		//GatewayAddModulesPage
		public const int uGatewayManagement = 15385;//网关配置
		public const int uTheGatewayIsNotOnline = 15386;//目标网关不在线,是否仍然切换
		public const int uConfirmWantToSwitchTheGateway = 15387;//确定要切换到当前选中的网关吗？
		public const int uBelongObject = 15388;//归属对象
		public const int uBindTargets = 15389;//绑定目标
		public const int uNowConnectModeIsRemoteMode = 15390;//当前是非本地连接模式,确定要切换么
		public const int uConfirmWantToRefreshTheGateway = 15391;//确定要刷新网关吗?

		//DeviceCircuitListPage
		public const int uDeviceCircuit = 15392;//设备回路列表

		//NotifyPage
		public const int uCarbonMonoxideRevealed = 15393;//一氧化碳浓度告警
		public const int uHadUnKnowObjectPassed = 15394;//访客至前门
		public const int uEmergencyButtonPressdown = 15395;//设防状态下，有紧急按钮被按下!
		public const int uSensorAlarmHadTriggered = 15396;//区域配件探测到有人活动!

		//GatewaySettingActivity
		public const int uEditorGatewayInformation = 15397;//编辑网关信息
		public const int uNetLinking = 15398;//网络连接中

		//GatewayDataManagementPage
		public const int uAppManualBackup = 15399;//手动备份
		public const int uAppAutoBackup = 15400;//自动备份
		public const int uChidrenGateway = 15401;//多网关从网关
		public const int uMainGateway = 15402;//普通\n多网关主网关
		public const int uUpLoadAutoBackUpButton = 15403;//将当前配置同步到APP云端
		public const int uSynchronizeDataToServiceMsg = 15404;//同步网关备份数据到服务器
		public const int uSynchronizeDataToServiceSuccessMsg = 15405;//同步网关数据到服务器场景信息成功
		public const int uAccountDataIsSynchronizing = 15406;//云端配置文件正在同步中
		/// <summary>
		/// uHistoryVersion at 15407 is also the value of ID_15407 near the end of the table.
		/// </summary>
		public const int uHistoryVersion = 15407;//历史版本

		//SecurityAlarmPage
		public const int uSetGarrisonFail = 15408;//设置网关布防失败

		//ConnectModeUsePage
		public const int uNowIsDonotNetworkAndCheckNetwork = 15409;//当前无网络,请检查网络

		//BindTargetsConfigPage
		public const int uBindTargetsSettion = 15410;//绑定目标设置
		public const int uSetBindTargetsFail = 15411;//设置绑定目标失败
		public const int uBindListIsFull = 15412;//绑定列表已满
		public const int uDeleteBindTargetsFail = 15413;//删除绑定列表失败
		public const int uOtherBindTargetsIsDelettingPleaseWait = 15414;//其他绑定目标绑定正在注销中，请稍后。
		public const int uTestTargetPush = 15415;//测试目标推送
		public const int uLightSettion = 15416;//灯光设置
		public const int uAutoCloseLight = 15417;
		public const int uSetLightCloseTimeByPersoinLeave = 15418;
		public const int uLightPerceptionRegulation = 15419;
		public const int uAutoOpenLightByLevel = 15420;
		public const int uSelectDevice = 15421;//选择设备
		public const int uRemoteTimeOutAndNotGatewaiOnline = 15422;//非本地连接模式超时,应用与网关断开连接,请检查网关是否在线
		public const int uGatewayResponseTimeOut = 15423;//网关响应超时
		public const int uGetDeviceListFail = 15424;//获取设备列表失败
		public const int uCancelBypass = 15425;//解除bypass
		public const int uBackLightSettion = 15426;//背光灯灯光设置
		public const int uLightRegulation = 15427;//灯光亮度调节
		public const int uColorTemperatureRegulation = 15428;//色温调节
		public const int uMoreCold = 15429;//冷更多
		public const int uMoreWarm = 15430;//暖更多
		public const int uEnergyConservationMode = 15431;//节能模式

		//AutoBackupSettionPage
		public const int uAutoBackupSettion = 15432;//备份设置
		public const int uImmediatelyBackup = 15433;//立即备份
		public const int uTemporaryStopRemind = 15434;//不提醒(暂时停止日后提醒)
		public const int uNotPrompted = 15435;//不再提示(永久停止日后提醒)
		public const int uIsHadNotBackupDataOnScan = 15436;//（扫描后）如发现当前网关无云端备份
		public const int uRecommendation = 15437;//推荐立即更新
		public const int uConfirmNotPrompted = 15438;//确定不再提示，永久停止备份提醒吗?

		//NotifyPage
		public const int uSmogAlarm = 15439;//烟雾告警
		public const int uWaterLeakageDetection = 15440;//水禁浸检测
		public const int uKeyFobAlarm = 15441;//紧急按钮告警
		public const int uDoorOrWindowHadBeenOpen = 15442;//门窗传感器已打开！
		public const int uDoorOrWindowHadClosed = 15443;//门窗传感器已关闭！

		//CheckDeviceUpdatePage
		public const int uGetDeviceVersionFail = 15448;//获取设备版本信息失败
		/// <summary>
		/// The keys from uGetDeviceVersionFail run 15448 to 15459. No field holds 15444 to 15447,
		/// after uDoorOrWindowHadClosed at 15443.
		/// </summary>
		public const int uGetPirSensorSettionFail = 15449;//获取人体传感器信息失败
		public const int uSetPirSensorSettionFail = 15450;//设置人体传感器信息失败
		public const int uDayTime = 15451;//日间
		public const int uDusky = 15452;//黄昏
		public const int uNight = 15453;//夜间
		public const int uAlarmFinish = 15454;//完成布防，退出应用，回到主界面
		public const int uExecuteAtHomeGarrison = 15455;//执行在家布防
		public const int uExecuteRemoveHomeGarrison = 15456;//执行离家布防
		public const int uExecuteWithdrawGarrison = 15457;//执行撤防
		public const int uExecuteGarrison = 15458;//执行布防（独有）

		//AutoBackupSettionPage
		public const int uAutoBackupData = 15459;//自动备份网关数据

		//WcDeviceListPage
		public const int uDeleteDeviceMsg = 15465;//删除该设备会造成________个________场景失效,确定要删除该设备吗?
		/// <summary>
		/// uDeleteDevice continues from uDeleteDeviceMsg at 15465. No field holds 15460 to 15464.
		/// </summary>
		public const int uDeleteDevice = 15466;//删除设备
		public const int uMoreDark = 15467;
		public const int uMoreLight = 15468;
		public const int uGetPanelFunctionInfoFail = 15469;
		public const int uSetEnergyConservationFail = 15470;
		public const int uGatewayCannotResolveCommand = 15471;
		public const int uCoordinatorIsUpOrBackupOrRecovering = 15472;
		public const int uTargetDeviceIsNotExsit = 15473;
		public const int uUnKnowErrorAndResetAgain = 15474;
		public const int uDataTransmissionFailAndResetAgain = 15475;
		public const int uSetLightRegulationFail = 15476;
		public const int uPilolightSettion = 15477;
		public const int uBeforeClick = 15478;
		public const int uAfterClick = 15479;
		public const int uColorRegulation = 15480;
		public const int uGatewayConnectionCheking = 15481;
		/// <summary>
		/// uIntelligentSkip takes 15485 after uGatewayConnectionCheking at 15481, so 15482 to 15484
		/// are skipped.
		/// </summary>
		public const int uIntelligentSkip = 15485;
		public const int uTheGatewayInOtherResidenceMsg = 15486;
		public const int uGetPanelLightRegulationInfoFail = 15487;
		public const int uGetPanelColorRegulationInfoFail = 15488;
		public const int uGetPanelEnergyConservationInfoFail = 15489;
		public const int uSetPanelPilolightSettionFail = 15490;
		public const int uGetGatewayTagartFail = 15491;
		public const int uRebindGatewayMsg = 15492;
		public const int uGatewayIsErrorAndReSelect = 15493;
		/// <summary>
		/// uErrorGatewayLostMsg at 15494 is also the value of ID_15494 near the end of the table.
		/// </summary>
		public const int uErrorGatewayLostMsg = 15494;
		public const int uThirdPartyDevice = 15495;
		public const int uNowDayNotHadAlarmLog = 15496;
		/// <summary>
		/// Month and Day (15497, 15498) are also held by ID_15497 and ID_15498 near the end. month
		/// (5218), day (5219) and MsgCenter_Day (80154) are separate keys.
		/// </summary>
		public const int Month = 15497;
		public const int Day = 15498;
		public const int uEditorDeviceName = 15499;
		public const int uEditorGatewayName = 15500;
		public const int uEditorUserName = 15501;
		public const int uUnDistinguishTheGatewayDevice = 15502;
		public const int uNetIsUnStabilityAndDoAgain = 15503;
		public const int uDeviceHadAddToTheOtherGarrison = 15504;
		public const int uLogoutAccount = 15505;
		public const int uLogoutAccountMsg = 15506;
		public const int uTargetSceneIsNotExsit = 15507;
		public const int uGatewaiUpdatingAndRemainingTimeMsg = 15508;
		/// <summary>
		/// uGatewayBackup takes 15510, skipping 15509.
		/// </summary>
		public const int uGatewayBackup = 15510;
		public const int uGatewayIP = 15511;
		public const int uFirmwareInformation = 15512;
		/// <summary>
		/// uCoordinator takes 15514, skipping 15513. It and uVirtualDrive at 15515 are also held by
		/// ID_15514 and ID_15515 near the end.
		/// </summary>
		public const int uCoordinator = 15514;
		public const int uVirtualDrive = 15515;
		public const int uVirtualDriveCode = 15516;
		public const int uVirtualDriveId = 15517;
		public const int uLowElectricityConsumption = 15518;
		public const int uDeviceWasDismantled = 15519;
		public const int uGatewayType = 15520;
		/// <summary>
		/// uHardwareVersion at 15521 is also the value of ID_15521 near the end.
		/// </summary>
		public const int uHardwareVersion = 15521;
		public const int uGatewayFirmwareVersion = 15522;
		public const int uGatewayHardwareVersion = 15523;
		public const int uCoordinatorFirmwareVersion = 15524;
		public const int uCoordinatorHardwareVersion = 15525;
		public const int uDeviceFirmwareVersion = 15526;
		public const int uDeviceImageId = 15527;
		/// <summary>
		/// uImageId at 15528 is also the value of ID_15528 near the end.
		/// </summary>
		public const int uImageId = 15528;
		public const int uVirtualDriveImageId = 15529;
		public const int uVirtualDriveFirmwareVersion = 15530;
		public const int uVirtualDriveHardwareVersion = 15531;
		/// <summary>
		/// uCoordinatorImageId takes 15533, so 15532 is skipped.
		/// </summary>
		public const int uCoordinatorImageId = 15533;
		public const int uDoReload = 15534;
		public const int uFullDay = 15535;
		public const int uMedium = 15536;
		public const int uGetPirSensorLightPerceptionRegulationFail = 15537;
		public const int uUserAuthentication = 15538;
		public const int uNotAddTheFunction = 15539;
		public const int uDuringTheConstructionPleaseLookForward = 15540;
		public const int uGatewayFileRecoverSuccess = 15541;
		public const int uGatewayFileRecoverFail = 15542;
		/// <summary>
		/// uServicesAccessFail takes 15544; no field holds 15543.
		/// </summary>
		public const int uServicesAccessFail = 15544;
		public const int uNetworkUnStableAndDeviceInfoIsNotFull = 15545;
		public const int uNewPswAndOldPswIsEqual = 15546;
		public const int uDeviceIsGettingPleaseWait = 15547;
		/// <summary>
		/// uHardwareDate at 15548 is also the value of ID_15548 near the end. The next key takes
		/// 15550, leaving 15549 without a field.
		/// </summary>
		public const int uHardwareDate = 15548;
		public const int uNotFoundNewGatewayPleaseCheckMsg = 15550;
		public const int uGetAlarmTargetListFail = 15551;
		public const int uGetGatewayFileFail = 15552;
		public const int uResponseTimeoutsAndGetGatewayFileFail = 15553;
		public const int uGetGatewayData = 15554;
		public const int uDataUpLoad = 15555;
		public const int uGetBackupData = 15556;
		public const int uRecoverDeviceSettion = 15557;
		public const int uConfigureShared = 15558;
		/// <summary>
		/// uGetShardDataFail takes 15560; no field holds 15559.
		/// </summary>
		public const int uGetShardDataFail = 15560;
		public const int uUpLoadShardDataFail = 15561;
		public const int uNotSensorInOtherSectors = 15562;
		public const int uCanNotDeleteDeviceInGarrisonMode = 15563;
		public const int uHadSharedContent = 15564;
		public const int uAddShared = 15565;
		public const int uProductName = 15566;
		public const int uProductNameMastInput = 15567;
		public const int uEditorProductName = 15568;
		public const int uDeleteShardAreaMsg = 15569;
		public const int uGatewayDataIsChangingPleaseWhait = 15570;
		public const int uGetDeviceBindTargetFail = 15571;
		/// <summary>
		/// uManufacturerName takes 15574 after 15571, so 15572 and 15573 are skipped.
		/// </summary>
		public const int uManufacturerName = 15574;
		public const int uModelIdentifier = 15575;
		public const int uSerialNumber = 15576;
		public const int uHadShared = 15577;
		public const int uConfirmRemoveSelectDeviceMsg = 15578;
		public const int uShardDataIsSynchronizing = 15580;
		public const int uPleaseConfigureShardDeviceMsg = 15581;
		public const int uCanNotAddDeviceInGarrisonMode = 15582;
		public const int uNotCanShardRoomMsg = 15583;
		public const int uConfirmRemoveSelectSceneMsg = 15584;
		public const int uShardSuccess = 15585;
		public const int uNotSelectDeviceBeforeSave = 15586;
		public const int uGetSceneTargetFail = 15587;
		/// <summary>
		/// uPleaseConfigurePswBeforeOperation takes 15592 after 15587, skipping 15588 to 15591. The
		/// next key takes 15595, skipping 15593 and 15594.
		/// </summary>
		public const int uPleaseConfigurePswBeforeOperation = 15592;
		public const int uSynchronizeShardData = 15595;
		public const int uConfirmSynchronizeShardDataMsg = 15596;
		public const int uSynchronizeShardDataFail = 15597;
		public const int uPleaseAdminToConfigureShardDeviceMsg = 15598;
		public const int uGatewayBackupDataIsCovering = 15599;
		public const int uCoverGatewayBackupDataFail = 15600;
		public const int uPleaseInputAccountPswToCheckAdmin = 15601;
		public const int uCheckAdministratorFailAndReload = 15602;
		public const int uCheckAdministratorFail = 15603;
		public const int uResetAdministratorPsw = 15604;
		public const int uResettion = 15605;
		public const int uResetAdministratorPswFail = 15606;
		public const int uResetAdministratorPswSuccess = 15607;
		public const int uConfirmShardRoomContent = 15608;
		/// <summary>
		/// uAddWirelessGateway takes 15610, skipping 15609. The same number is held by ID_15610
		/// near the end of the table.
		/// </summary>
		public const int uAddWirelessGateway = 15610;
		public const int uGotoSettion = 15611;
		public const int uWirelessGatewayDirection1 = 15612;
		/// <summary>
		/// uPleaseSelectNetwork takes 15614 and the next key 15617, so 15613, 15615 and 15616 are
		/// held by no field.
		/// </summary>
		public const int uPleaseSelectNetwork = 15614;
		public const int uPleaseInputWifiPassword = 15617;
		public const int uPasswordErrorAndInputAgain = 15618;
		public const int uWirelessGatewayButtonClick1 = 15619;
		public const int uWirelessGatewayButtonClick2 = 15620;
		public const int uDeviceEditor = 15621;
		public const int uFindNewGatewayPleaseWaitToBinding = 15622;
		public const int uLogicOperation = 15623;
		public const int uPanelOperation = 15624;
		public const int uTokenIsOldAndLoginAgain = 15625;
		public const int uResidence = 15626;
		public const int uSafety = 15627;
		public const int uGetVerificationCode = 15628;
		public const int uPleaseInputSomeVerificationCode = 15629;
		public const int uCheckNewEmail = 15630;
		public const int uPleaseInputNewEmailAddress = 15631;
		public const int uBindEmailFail = 15632;
		public const int uCheckNewPhoneNumber = 15633;
		public const int uPleaseInputNewPhoneNumber = 15634;
		public const int uBindPhoneFail = 15635;
		public const int uHadBeenLoginAndOffLine = 15636;
		public const int uName = 15637;
		public const int uAuthenticatedOtherPartyAccount = 15638;
		public const int uPasswordIsNotMinSafety = 15639;
		public const int uSearchDeviceKeyWorld = 15640;
		public const int uStatu = 15641;
		public const int uRecordTime = 15642;
		public const int uHadStarted = 15643;
		public const int uPersentAdjust = 15644;
		public const int uNow1 = 15645;
		/// <summary>
		/// uSearchHelp takes 15647; no field holds 15646.
		/// </summary>
		public const int uSearchHelp = 15647;
		public const int uPleaseRepeatInputNewSafetyPassword = 15648;
		public const int uInfoEditor = 15649;
		public const int uDeviceReNoteSuccess = 15650;
		public const int uPilotLamp = 15651;
		public const int uGreanPilotLampLinght = 15652;
		public const int uLongClickPanelSomeSecond = 15653;
		public const int uDeviceNote = 15654;
		public const int uGeneralInformation = 15655;
		public const int uDryContactSettion = 15656;
		public const int uSave = 15657;
		public const int uUserManage = 15658;
		public const int uRemoteUnLocks = 15659;
		public const int uDoorLocksTime = 15660;
		public const int uDeviceEpointReNoteSuccess = 15661;
		public const int uDeviceEpointNote = 15662;
		public const int uFunctionType = 15663;
		public const int uSelectFunctionType = 15664;
		public const int uSwitch = 15665;
		public const int uSocket1 = 15666;
		public const int uDryContactNote = 15667;
		public const int uDryContactFunction = 15668;
		public const int uDryContactReNoteSuccess = 15669;
		public const int uBackLight = 15670;
		public const int uSelectDryContactFunction = 15671;
		public const int uSensorInput = 15672;
		public const int uCommonDryContact = 15673;
		public const int uClickStatu = 15674;
		public const int uNowLuminance = 15675;
		public const int uDeviceAttributeChangedFail = 15676;
		public const int uDeviceNotSupportTheAttribute = 15677;
		public const int uDeviceAttributeIsIneffectiveness = 15678;
		public const int uDataTypeIsIneffectiveness = 15679;
		public const int uGetDeviceConfigureInfoFail = 15680;
		public const int uFixedPosition = 15681;
		public const int uPanelSettion = 15682;
		public const int uPanelBackLightLighting = 15683;
		public const int uLongClickEachPanelSomeSecond = 15684;
		public const int uPanelButtonNote = 15685;
		public const int uPanelButtonReNoteSuccess = 15686;
		public const int uColor = 15687;
		public const int uSelectColor = 15688;
		/// <summary>
		/// uNowFirmwareVersion, uNewFirmwareVersion and uEditorContent (15689 to 15691) are also
		/// held by ID_15689, ID_15690 and ID_15691 near the end.
		/// </summary>
		public const int uNowFirmwareVersion = 15689;
		public const int uNewFirmwareVersion = 15690;
		public const int uEditorContent = 15691;
		public const int uNowGateway = 15692;
		public const int uUnKnowErrorAndReAccessNetwork = 15693;
		public const int uResponseTimeoutsAndReAccessNetwork = 15694;
		/// <summary>
		/// uDoorLockAlarmMsg1 to Msg8 hold 15695 to 15702, so MsgN is 15694 + N within that run.
		/// Msg9 and Msg10 sit at 16088 and 16089, and Msg11 to Msg14 at 16100 to 16103, so no
		/// single base gives every MsgN. For example, 15694 + 9 is 15703, which is uHistoryLog.
		/// </summary>
		public const int uDoorLockAlarmMsg1 = 15695;
		public const int uDoorLockAlarmMsg2 = 15696;
		public const int uDoorLockAlarmMsg3 = 15697;
		public const int uDoorLockAlarmMsg4 = 15698;
		public const int uDoorLockAlarmMsg5 = 15699;
		public const int uDoorLockAlarmMsg6 = 15700;
		public const int uDoorLockAlarmMsg7 = 15701;
		public const int uDoorLockAlarmMsg8 = 15702;
		public const int uHistoryLog = 15703;
		public const int uScreeningType = 15704;
		public const int uClearLog = 15705;
		public const int uConfirmClearNowLog = 15706;
		public const int uStartDate = 15707;
		public const int uConfirm1 = 15708;
		public const int uUserSelect = 15709;
		public const int uOther = 15710;
		public const int uFingerPrint = 15711;
		public const int uIcCard = 15712;
		public const int uSelectUnLockWay = 15713;
		public const int uEndDate = 15714;
		public const int uNotSettionAndPleaseBind = 15715;
		public const int uWebChatAndQQ = 15716;
		public const int uSystemPassword = 15717;
		public const int uSecondAuthentication = 15718;
		public const int uPasswordGestureFingerPrint = 15719;
		public const int uQRCode = 15720;
		public const int uHadBindEmail = 15721;
		public const int uCheckAuthenticationBeforeEditorEmail = 15722;
		public const int uAuthenticationSuccessAndBindNewEmail = 15723;
		public const int uHadBindPhoneNumber = 15724;
		public const int uCheckAuthenticationBeforeEditorPhoneNumber = 15725;
		public const int uAuthenticationSuccessAndBindNewPhone = 15726;
		public const int uGotoEditor = 15727;
		public const int uPleaseSelectAreaCode = 15728;
		public const int uScanAndAddMember = 15729;
		public const int uResetPassword = 15730;
		public const int uOtherPartyAccount = 15731;
		public const int uWebChat = 15732;
		public const int uNotAuthentication = 15733;
		public const int uPleaseBind = 15734;
		public const int uFingerprintAuthentication = 15735;
		public const int uOnlyEffectToThisPhone = 15736;
		public const int uPasswordAuthentication = 15737;
		public const int uGestureAuthentication = 15738;
		public const int uSecondarySecurityWillBeUsedForTheFollowingOperations = 15739;
		public const int uAdministratorAuthorization = 15740;
		public const int uAuthorizedMembersBecomeAdministrators = 15741;
		public const int uUnLockDoorByApp = 15742;
		public const int uSafetySettion = 15743;
		public const int uGarrisonConfiguration = 15744;
		public const int uUseFingerprintAuthenticationFailMsg = 15745;
		public const int uUseFingerprintAuthenticationMsg = 15746;
		public const int uUseUnLockByRemoteFailMsg = 15747;
		public const int uPleaseConfirmPswAgain = 15748;
		public const int uEditorPswPleaseInputNewPsw = 15749;
		public const int SecondPswNotEqual2 = 15750;
		public const int uPasswordAuthenticationNotSettion = 15751;
		public const int uNowResidence = 15752;
		public const int uSwitch1 = 15753;
		public const int uChanged1 = 15754;
		public const int uChangedName = 15755;
		public const int uSwitchResidenceMsg = 15756;
		public const int uFloor = 15757;
		public const int uCreatFloor = 15758;
		public const int uPleaseInputFloorName = 15759;
		public const int uFloorNameIsExist = 15760;
		public const int uDeleteFloorMsg = 15761;
		public const int uDeleteResidence = 15762;
		public const int uDeleteResidenceMsg = 15763;
		public const int uDeleteRoomMsg = 15764;
		public const int uCreatRoom = 15765;
		public const int uRoomName = 15766;
		public const int uBelongeFloor = 15767;
		public const int uTemperature = 15768;
		public const int uHumidity = 15769;
		public const int uPleaseInputRoomName = 15770;
		public const int uEditorRoom = 15771;
		public const int uGetting = 15772;
		public const int uErrorFieldIsEsixt = 15773;
		public const int uMemberIsNotEsixtAndInputAgain = 15774;
		public const int uGoBack = 15775;
		public const int uNotShardComtentMsg = 15776;
		public const int uDeleteShardRoomMsg = 15777;
		public const int uHadNotBindGatewayMsg = 15778;
		public const int uSearchGatewayFailMsg1 = 15779;
		public const int uSearchGatewayFailMsg2 = 15780;
		public const int uSearchGatewayFailMsg3 = 15781;
		public const int uSearchGatewayFailMsg4 = 15782;
		public const int uSearchGatewayFailMsg5 = 15783;
		public const int uReDoAgain = 15784;
		public const int uGobackGatewayManage = 15785;
		public const int uSearchFail = 15786;
		public const int uNewTip1 = 15787;
		public const int uIsReBindingPleaseWaiting = 15788;
		public const int uDeviceSettion = 15789;
		public const int uDataUploadAndDownLoad = 15790;
		public const int uGatewayID = 15791;
		public const int uCoordinatorMac = 15792;
		public const int uCoordinatorChannel = 15793;
		public const int uCoordinatorPanid = 15794;
		public const int uGreanPilotLampLinghtSlowly = 15795;
		public const int uLongClickSomeSecond = 15796;
		public const int uDirectionAndLimit = 15797;
		public const int uHandPullControl = 15798;
		public const int uChangeHandPullControlFail = 15799;
		public const int uDirection = 15800;
		public const int uLimit = 15801;
		public const int uOpenLimit = 15802;
		public const int uCloseLimit = 15803;
		public const int uResetElectricalMachinery = 15804;
		public const int uResetElectricalMachineryMsg = 15805;
		public const int uDirectionSelect = 15806;
		public const int uForwardDirection = 15807;
		public const int uReverseDirection = 15808;
		public const int uSetCurtainDirectionFail = 15809;
		public const int uGetCurtainDirectionAndLimitSettionFail = 15810;
		public const int uDeleteCurtainLimitFail = 15811;
		public const int uCommitCurtainLimitFail = 15812;
		public const int uCommitCurtainOpenLimitMsg = 15813;
		public const int uCommitCurtainCloseLimitMsg = 15814;
		public const int uRestoreCurtainFail = 15815;
		public const int uUpLimit = 15816;
		public const int uDownLimit = 15817;
		public const int uCommitCurtainUpLimitMsg = 15818;
		public const int uCommitCurtainDownLimitMsg = 15819;
		public const int uIfTheLowBrightnessEnvironmentIsSatisfied = 15820;
		public const int uResultDo = 15821;
		public const int uTriggerTarget = 15822;
		public const int uDelayed = 15823;
		public const int uMinute = 15824;
		public const int uSecond = 15825;
		public const int uIlluminationValue = 15826;
		public const int uLow = 15827;
		public const int uHigh = 15828;
		public const int uNotHadAddTarget = 15829;
		public const int uUnscrewTheBatteryAnticlockwise = 15830;
		public const int uGreanPilotLampLinghtQuickly = 15831;
		public const int uWork = 15832;
		public const int uPair = 15833;
		public const int uRedPilotLampLinght = 15834;
		public const int uPilotLampTurnGreenAndBlinks = 15835;
		public const int uLongClickPanelLEDSomeSecond = 15836;
		public const int uAddDeviceHelp1 = 15837;
		public const int uAddDeviceHelp2 = 15838;
		public const int uAddDeviceHelp3 = 15839;
		public const int uAddDeviceHelp4 = 15840;
		public const int uAddDeviceHelp5 = 15841;
		public const int uRoomList = 15842;
		public const int uDoNotHadAddScenceMsg = 15843;
		public const int uDoNotHadAddDeviceMsg = 15844;
		public const int uRoomNameIsExist = 15845;
		public const int uIndoorUnitSettion = 15846;
		public const int uAirConditionerMode = 15847;
		public const int uAirConditionerSwing = 15848;
		/// <summary>
		/// The uMode_ keys run Cool, Heat, Auto, FanOnly, Dry at 15849 to 15853, an order different
		/// from both the Mode_ keys at 13131 and the logic-band keys logiccool to logicfanonly at
		/// 5350 to 5354.
		/// </summary>
		public const int uMode_Cool = 15849;
		public const int uMode_Heat = 15850;
		public const int uMode_Auto = 15851;
		public const int uMode_FanOnly = 15852;
		public const int uMode_Dry = 15853;
		public const int uOpenAirConditionerFail = 15854;
		public const int uCloseAirConditionerFail = 15855;
		public const int uPleaseClreanACfilter = 15856;
		public const int uNotCanShardSceneMsg = 15857;
		public const int uNotCanShardDeviceMsg = 15858;
		public const int uNotCanCancelShardSceneMsg = 15859;
		public const int uNotCanCancelDeviceMsg = 15860;
		public const int uDeleteShardContentMsg = 15861;
		public const int uCreatSafetyShortcutMsg = 15862;
		public const int uCancelSafetyShortcutMsg = 15863;
		public const int uGotoCenterAndSetSecondAuthentication = 15864;
		public const int u24HourSectorsTipMsg = 15865;
		public const int uInteriorSectorsTipMsg = 15866;
		public const int uPerimeterSectorsTipMsg = 15867;
		public const int uInAndOutSectorsTipMsg = 15868;
		public const int uMuteSectorsTipMsg = 15869;
		public const int uDoNotHadSettionSensorMsg = 15870;
		public const int uDoNotHadSettionTargetMsg = 15871;
		public const int uUnDistinguishTheDevice = 15872;
		public const int uTakePictrue = 15873;
		public const int uGetPictrueFromAlbum = 15874;
		public const int uUnKnownError = 15875;
		public const int uPleaseInputGesture = 15876;
		public const int uPleaseInputGestureAgain = 15877;
		public const int uEditorGesturePleaseInputNewGesture = 15878;
		public const int uGestureNotEqual = 15879;
		public const int uOldGestureIsError = 15880;
		public const int uGesturePswLenthError = 15881;
		public const int uForgotGestureMsg = 15882;
		public const int uUserInGarrisonAndWithdrawGarrison = 15883;
		public const int uEnterPasswordToNotifyOthersImmediately = 15884;
		public const int uCancelSuccess = 15885;
		public const int uSubAccountLevelIsDown = 15886;
		public const int uPleaseInputNewGesture = 15887;
		public const int uUserPassword = 15888;
		public const int uNowUsePassword = 15889;
		public const int uNoteInformation = 15890;
		public const int uPlesaeInputNoteInformation = 15891;
		public const int uEditorNoteInformationSuccess = 15892;
		public const int uInputContentIsOverLengthMsg = 15893;
		public const int uEditorNoteInformationFail = 15894;
		public const int uPleaseInputNewCoercePassword = 15895;
		public const int uPleaseRepeatInputNewCoercePassword = 15896;
		public const int uSetCoercePasswordSuccess = 15897;
		public const int uGetAcModeFail = 15898;
		public const int uSetAcModeFail = 15899;
		/// <summary>
		/// uContinuteToAddGateway, uGobackToHomePage and uAddgatewaySuccess (15900 to 15902) are
		/// also held by ID_15900, ID_15901 and ID_15902 near the end.
		/// </summary>
		public const int uContinuteToAddGateway = 15900;
		public const int uGobackToHomePage = 15901;
		public const int uAddgatewaySuccess = 15902;
		public const int uUdpModeRecommend = 15903;
		public const int uApMode = 15904;
		public const int uJumpToMobileDevice = 15905;
		public const int uWlanConnectHomeWifi = 15906;
		public const int uAddUdpWirelessGatewayMsg1 = 15907;
		public const int uAddApWirelessGatewayMsg1 = 15908;
		public const int uAddApWirelessGatewayMsg2 = 15909;
		public const int uPleaseInputHomeWifiAccount = 15910;
		public const int uAddApWirelessGatewayMsg3 = 15911;
		public const int uAddApWirelessGatewayMsg4 = 15912;
		/// <summary>
		/// uSelectAdrress takes 15915 after 15912, so 15913 and 15914 are skipped.
		/// </summary>
		public const int uSelectAdrress = 15915;
		public const int uYouSuggestionMsg = 15916;
		public const int uSuggestionType = 15917;
		public const int uOptimization = 15918;
		public const int uNewDemand = 15919;
		public const int uEmailAddress = 15920;
		public const int uPleaseInputYouEmailAddress = 15921;
		public const int uSubmit = 15922;
		public const int uSubmitSuccessMsg = 15923;
		public const int uUpload = 15924;
		public const int uAutoBackup = 15925;
		public const int uSubmitCountIsOverMsg = 15926;
		public const int uGetGatewayChannelIdFail = 15927;
		public const int uGetGatewayCoordinatorMacFail = 15928;
		public const int uGetGatewayPanIDFail = 15929;
		public const int uUploadDataToDb = 15930;
		public const int uDwonloadDataFromDb = 15931;
		public const int uUploadData = 15932;
		public const int uUploadDataSuccess = 15933;
		public const int uDwonloadData = 15934;
		public const int uDownLoad = 15935;
		public const int uSetGatewaySiteFail = 15936;
		public const int uGatewayNVFileSaving = 15937;
		public const int uSaveGatewayNVFileFail = 15938;
		public const int uOpenZbMsComSendFail = 15939;
		public const int uBackupgatewayDataFail = 15940;
		public const int uStartBackupgatewayData = 15941;
		public const int uResponseTimeoutsAndBackupgatewayDataFail = 15942;
		public const int uCreatBackupFile = 15943;
		public const int uZbMsComSendOpening = 15944;
		public const int uGetGatewayAutoBackupStatuFail = 15945;
		public const int uSetGatewayAutoBackupStatuFail = 15946;
		public const int uBackupFileListGetting = 15947;
		public const int uGetBackupFileListFail = 15948;
		public const int uResponseTimeoutsAndGetBackupFileListFail = 15949;
		public const int uBackupFileDownloading = 15950;
		public const int uResponseTimeoutsAndDownloadBackupFileFail = 15951;
		public const int uDownloadBackupFileFail = 15952;
		public const int uGatewayNVRestoring = 15953;
		public const int uRestoreGatewayNVFail = 15954;
		public const int uResponseTimeoutsAndRestoreGatewayNVFail = 15955;
		public const int uGatewayRerooting = 15956;
		public const int uGatewayRerootFail = 15957;
		public const int uResponseTimeoutsAndGatewayRerootFail = 15958;
		public const int uRestoreGatewayDataSuccess = 15959;
		public const int uVirtualDriveDevice = 15960;
		public const int uUnlockByPasswordSuccess = 15961;
		public const int uUnlockByPasswordFail = 15962;
		public const int uUnlockByFingerPrintSuccess = 15963;
		public const int uUnlockByFingerPrintFail = 15964;
		public const int uUnlockByICcardSuccess = 15965;
		public const int uUnlockByICcardFail = 15966;
		public const int uFromTimeIsOverToTime = 15967;
		public const int uComfirmUnBindedMsg = 15968;
		public const int uUpdateOtherPartyInfoFail = 15969;
		public const int uBindSomethingSuccess = 15970;
		public const int uErrorAndLostOtherPatyInfo = 15971;
		public const int uYouIpAndPortNoRecord = 15972;
		public const int uMessageCenter = 15973;
		public const int uDeleteMessageMsg = 15974;
		public const int uBackupFileUploading = 15975;
		public const int uDeleteAllMessageMsg = 15976;
		public const int uUnTipAllMessageMsg = 15977;
		public const int uCommunicationLinkFail = 15978;
		public const int uGetSsidFail = 15979;
		public const int uSendPasswordFail = 15980;
		public const int uPleaseSelectGatewayXXNet = 15981;
		public const int uPleaseLinkHomeWifi = 15982;
		public const int uShardContentGetting = 15983;
		public const int uAddUdpWirelessGatewayMsg2 = 15984;
		public const int uAddGatewayGuide = 15985;
		public const int uAddWiredGatewayHelp1 = 15986;
		public const int uAddWiredGatewayHelp2 = 15987;
		public const int uGatewayHardDeviceHelp = 15988;
		public const int uWiredGatewayHardDeviceHelp1 = 15989;
		public const int uWiredGatewayHardDeviceHelp2 = 15990;
		/// <summary>
		/// uAddWirelessUdpGatewayHelp1 takes 15993 after 15990, skipping 15991 and 15992.
		/// </summary>
		public const int uAddWirelessUdpGatewayHelp1 = 15993;
		public const int uAddWirelessApGatewayHelp1 = 15994;
		public const int uWirelessGatewayHardDeviceHelp1 = 15995;
		public const int uWirelessGatewayHardDeviceHelp2 = 15996;
		public const int uWirelessGatewayHardDeviceHelp3 = 15997;
		public const int uGotoResidenceAndSetLocation = 15998;
		public const int uUnKnownFloor = 15999;
		public const int uNotSetLocationWillAffectTheAutomaticGeofencingFunction = 16000;
		public const int uAirConditionerModelVersion = 16001;
		public const int uCommunicationChip = 16002;
		public const int uAirConditioningModule = 16003;
		public const int uGettingFail = 16004;
		public const int uUnDistinguish = 16005;
		public const int uElectricalMachineryResetting = 16006;
		public const int uDakAirConditioningModule = 16007;
		public const int uNotHadAirConditioningUpdateModule = 16008;
		public const int uAirConditioningUpdateModule = 16009;
		public const int uGetAirConditionerModelVersionFail = 16010;
		public const int uSendUpdateComandFail = 16011;
		public const int uVersionIsEqualAndUpdateFail = 16012;
		public const int uCheckVersionFail = 16013;
		public const int uCheckDeviceVersion = 16014;
		public const int uResponseTimeoutsAndCheckDeviceVersionFail = 16015;
		public const int uSendingFinishUpdateComand = 16016;
		public const int uResponseTimeoutsAndSendingFinishUpdateComandFail = 16017;
		public const int uHicAirConditioningModule = 16018;
		public const int uPilotLinghtInCreanAndLinght = 16019;
		public const int uPinholeTypeResetButton = 16020;
		/// <summary>
		/// uSignalIconFlash holds 16021. The next number, 16022, belongs to uSignalIcon near the
		/// top of the 10000 band, and uRemind resumes here at 16023.
		/// </summary>
		public const int uSignalIconFlash = 16021;
		public const int uRemind = 16023;
		public const int uBindWebchatSuccessMsg = 16024;
		public const int uWell = 16025;
		public const int uExecuted = 16026;
		public const int uDoorLocksAlarmHadTriggered = 16027;
		public const int uMyResidence = 16028;
		public const int uLivingRoom = 16029;
		public const int uBalcony = 16030;
		public const int uBedroom = 16031;
		public const int uSlideLeftAndRightToSwitchRoomCards = 16032;
		public const int uSlideRightToRoomList = 16033;
		public const int uFlashlamp = 16034;
		public const int uTheContentsOfTheRoomAreShownHere = 16035;
		public const int uIKnwon = 16036;
		public const int uShardDataIsChangedPleaseLoginAgain = 16037;
		public const int uWorkMode = 16038;
		public const int uControlMode = 16039;
		public const int uTriggerMode = 16040;
		public const int uReportTimeSpace = 16041;
		public const int uFullAutoMode = 16042;
		public const int uHafeAutoMode = 16043;
		public const int uDimmingMode = 16044;
		public const int uSwitchMode = 16045;
		public const int uTurnOnBrightness = 16046;
		public const int uSlowStartup = 16047;
		public const int uSlowClose = 16048;
		public const int uBrightness = 16049;
		public const int uGetPirSensorLuxFail = 16050;
		public const int uNowBrightnessValue = 16051;
		public const int uDark = 16052;
		public const int uBright = 16053;
		public const int uPirBrightnessTipMsg = 16054;
		public const int uVibrationFeedback = 16055;
		public const int uGetVibrationFeedbackSettionFail = 16056;
		public const int uSetVibrationFeedbackSettionFail = 16057;
		public const int uMyHome = 16058;
		public const int uLongClickMyHomeCanChangedHome = 16059;
		public const int uWorkRoom = 16060;
		public const int uCurtainDataIsErrorPleaseResetCurtain = 16061;
		public const int uGetAirConditionerSwingFunctionFail = 16062;
		public const int uSetAirConditionerSwingFunctionFail = 16063;
		public const int uPressAndHoldThisKey = 16064;
		public const int uKeyIndicatorLightsUp = 16065;
		public const int uProximityInduction = 16066;
		public const int uAirConditionerTarget = 16067;
		public const int uFloorHeatingTarget = 16068;
		public const int uNewWindTarget = 16069;
		public const int uScreenBrightnesLevel = 16070;
		public const int uRank = 16071;
		public const int uBacklightBrightness = 16072;
		public const int uOpen1 = 16073;
		public const int uHitachiAirConditioningModule = 16074;
		public const int uInstallationLocation = 16075;
		public const int uBelongResidence = 16076;
		public const int uUndistributed = 16077;
		public const int uIndoorUnit = 16078;
		public const int uPanelButton = 16079;
		public const int uShardResidenceHadDeletePleaseTakeToAdmin = 16080;
		public const int uGetAdjustTargetFail = 16081;
		public const int uNotHadAddScene = 16082;
		public const int uPleaseAddAdjustTarget = 16083;
		public const int uAddAdjustTargetFail = 16084;
		public const int uSomeAdjustTargetAddFail = 16085;
		public const int uInitAdjustTargetFail = 16086;
		public const int uEditorSceneNameFail = 16087;
		/// <summary>
		/// uDoorLockAlarmMsg9 and Msg10 hold 16088 and 16089, far from Msg1 to Msg8 at 15695 to
		/// 15702.
		/// </summary>
		public const int uDoorLockAlarmMsg9 = 16088;
		public const int uDoorLockAlarmMsg10 = 16089;
		public const int uNormallyOpenMode = 16090;
		public const int uNormallyOpenModeManualOpen = 16091;
		public const int uNormallyOpenModeManualClose = 16092;
		public const int uNormallyOpenModeOpenSomeTime = 16093;
		public const int uYouAccessHadChangedPleaseTakeToAdmin = 16094;
		public const int uMyHadReadAndAgree = 16095;
		public const int uPrivacyPolicy = 16096;
		public const int uAnd = 16097;
		public const int uTermsOfService = 16098;
		public const int uPleaseReadAndAgreePrivacyPolicyMsg = 16099;
		/// <summary>
		/// uDoorLockAlarmMsg11 to Msg14 hold 16100 to 16103. They cannot be computed from Msg9 at
		/// 16088 by adding the difference in suffix.
		/// </summary>
		public const int uDoorLockAlarmMsg11 = 16100;
		public const int uDoorLockAlarmMsg12 = 16101;
		public const int uDoorLockAlarmMsg13 = 16102;
		public const int uDoorLockAlarmMsg14 = 16103;
		public const int uSaecAirConditioningModule = 16104;
		public const int uToshibaAirConditioningModule = 16105;
		public const int uGreeAirConditioningModule = 16106;
		public const int uMideaAirConditioningModule = 16107;
		public const int uVirtualGateway = 16108;
		public const int uVestibule = 16109;
		public const int uKitchen = 16110;
		public const int uCorridor = 16111;
		public const int uVirtualAccount = 16112;
		public const int uAllLightOpen = 16113;
		public const int uAllLightClose = 16114;
		public const int uNormallyOpenLogicManualClose = 16115;
		public const int uExperienceAccount = 16116;
		public const int uLogoPageText = 16117;
		public const int uNetworkUnStableAndSceneInfoIsNotFull = 16118;
		public const int uDataGreanPilotLampLinght = 16119;
		public const int uContactInformation = 16120;
		public const int uPleaseInputYourContactInformation = 16121;
		public const int uThisContentCanNotOmitted = 16122;
		public const int uMiniGateway = 16123;
		public const int uAddMiniGateway = 16124;
		public const int uAddMiniGatewayMsg1 = 16125;
		/// <summary>
		/// uColorTemperature takes 16128 after 16125, skipping 16126 and 16127. colorTemperature in
		/// the logic band holds 5407.
		/// </summary>
		public const int uColorTemperature = 16128;
		public const int uMiniNightLight = 16129;
		public const int uGasLeakage = 16130;
		public const int uNeglect = 16131;
		public const int uBuzzerSwitch = 16132;
		public const int uMiniLightSwitch = 16133;
		public const int uSetDeviceFunctionTypeFail = 16134;
		public const int uGetSceneListFailAndTimeOut = 16135;
		public const int uNeedToRebind = 16136;
		public const int uUnKnownErrorAndLostData = 16137;
		public const int uSensorFire = 16138;
		public const int uSensorWater = 16139;
		public const int uSensorCarbonMonoxide = 16140;
		public const int uSensorEmergencyButton = 16141;
		public const int uSensorDoorWindow = 16142;
		public const int uKeyfob = 16143;
		public const int uColorLengthMsg = 16144;
		public const int uLongPressThisButton = 16145;
		public const int uMiniGatewayMaxDeviceCountMsg = 16146;
		public const int uSwitchButton = 16147;
		public const int uTransfer = 16148;
		public const int uTransferOfResidence = 16149;
		public const int uTransferOfResidenceToOtherTelvotoAccount1 = 16150;
		public const int uTransferOfResidenceToOtherTelvotoAccount2 = 16151;
		public const int uThisOperationIsIrreversiblePleaseNote = 16152;
		public const int uTheReceiverIsValidAccountForTelvotoHome = 16153;
		public const int uTheReceiverAndTheTransferPartyCannotBeTheSameAccount = 16154;
		public const int uIfTheTransferIsSuccessfulTheRightToUseTheHouseWillBeCancelled = 16155;
		public const int uTransferResidenceAccount = 16156;
		public const int uPleaseInputReceiverPhoneOrEmail = 16157;
		public const int uSearch1 = 16158;
		public const int uAutomaticTimingOff = 16159;
		public const int uNotClose = 16160;
		public const int uTermination = 16161;
		public const int uHandoverToUserPleaseWaitting = 16162;
		public const int uAuthorizingToDebuggingPersonnelPleaseWaitting = 16163;
		public const int uTransferSuccess = 16164;
		public const int uTransferFail = 16165;
		public const int uCongratulationsXXBecomingNNAdministrator = 16166;
		public const int uIsNotHadBackupByCheckPleaseBackup = 16167;
		public const int uReplace = 16168;
		public const int uReplaceGateway = 16169;
		public const int uPleaseSelectGatewayToBeReplaced = 16170;
		public const int uFaceRecognition = 16171;
		public const int uStriaVenosus = 16172;
		public const int uStriaVenosusUnLockSuccess = 16173;
		public const int uStriaVenosusUnLockFail = 16174;
		public const int uFaceRecognitionUnLockSuccess = 16175;
		public const int uFaceRecognitionUnLockFail = 16176;
		public const int uReplaceGatewayConfirmMsg = 16177;
		public const int uGettingConfigurationData = 16178;
		public const int uTaegetGatewayNotHadBackupAndDoNotReplace = 16179;
		public const int uChangingLocalConfiguration = 16180;
		public const int uReplacegatewaySuccess = 16181;
		public const int uSelectUseBackup = 16182;
		public const int uSelectUseBackupConfirmMsg = 16183;
		public const int uTheHighestPoint = 16184;
		public const int uTheLowestPoint = 16185;
		public const int uOpenDry = 16186;
		public const int uCloseDry = 16187;
		public const int uOpenDisinfect = 16188;
		public const int uCloseDisinfect = 16189;
		public const int uOpenLighting = 16190;
		public const int uCloseLighting = 16191;
		public const int uOpenAirdry = 16192;
		public const int uCloseAirdry = 16193;
		public const int uGatewayPowerDistributionNetwork = 16194;
		public const int uMobileConnectionGatewayHotspot = 16195;
		public const int uPleaseInputWifiAndPassword = 16196;
		public const int uSendLanAccountAndPassword = 16197;
		public const int uAddMiniGatewayMsg2 = 16198;
		public const int uGatewayConnectionRouter = 16199;
		public const int uAddMiniGatewayMsg3 = 16200;
		public const int uMobileConnectionGateway = 16201;
		public const int uAddMiniGatewayMsg4 = 16202;
		public const int uExceptionHandling = 16203;
		public const int uGatewayHardwareFileHelp = 16204;
		public const int uOperationGuide = 16205;
		public const int uAddMiniGatewayHelp1 = 16206;
		public const int uAddMiniGatewayHelp2 = 16207;
		public const int uAddMiniGatewayHelp3 = 16208;
		public const int uAddMiniGatewayHelp4 = 16209;
		public const int uAddMiniGatewayHelp5 = 16210;
		public const int uAddMiniGatewayHelp6 = 16211;
		public const int uAddMiniGatewayHelp7 = 16212;
		public const int uAddMiniGatewayHelp8 = 16213;
		public const int uAddWirelessGatewayHelp1 = 16214;
		public const int uAddWirelessGatewayHelp2 = 16215;
		public const int uAddWirelessGatewayHelp3 = 16216;
		public const int uAddWirelessGatewayHelp4 = 16217;
		public const int uAddWirelessGatewayHelp5 = 16218;
		public const int uAddWirelessGatewayHelp6 = 16219;
		public const int uAddWirelessGatewayHelp7 = 16220;
		public const int uAddWirelessGatewayHelp8 = 16221;
		public const int uAddWirelessGatewayHelp9 = 16222;
		public const int uAddWirelessGatewayHelp10 = 16223;
		public const int uAddWiredGatewayMsg1 = 16224;
		public const int uAddWirelessApGatewayMsg1 = 16225;
		public const int uAddWirelessApGatewayMsg2 = 16226;
		public const int uAddWirelessApGatewayMsg3 = 16227;
		public const int uDate1 = 16228;
		public const int uWeek1 = 16229;
		public const int uOneMonth1 = 16230;
		public const int uAppUpdateMsg1 = 16231;
		public const int uGatewayUpdateMsg1 = 16232;
		public const int uNotice = 16233;
		/// <summary>
		/// A separate band starts at 18004 and ends at 18051, with skips at 18007, 18008, 18014,
		/// 18020, 18021, 18023, 18027 to 18033, 18037 and 18038.
		/// </summary>
		public const int BindGwToHome_BindGatewaysExists = 18004;
		public const int BindSubAccount_NoExist = 18005;
		public const int BindSubAccount_Exist = 18006;
		public const int uBeRestrict = 18009;
		public const int BindSubAccount_AccountNoExists = 18010;
		public const int UpSubAccount_NoExist = 18011;
		public const int DeletedSubAccount_NoExist = 18012;
		public const int RegisterSendVerCode_SendFail = 18013;
		public const int RegisterSendVerCode_Exist = 18015;
		public const int ValidatorCode_ValidCodeAndPhoneNoEqual = 18016;
		public const int ValidatorCode_NoRecord = 18017;
		public const int BindAccount_AccountNoExists = 18018;
		public const int BindAccount_Exist = 18019;
		public const int LoginSendVerCode_SendFail = 18022;
		public const int uAccountNoExists = 18024;
		public const int UpdatePassword_NewPasswordAndOldPasswordEqual = 18025;
		public const int UpdatePassword_OldPwdNoYes = 18026;
		public const int GetAccountInfo_AccountNoExists = 18034;
		public const int uParameterError = 18035;
		public const int uNoLogin = 18036;
		public const int EditZigbeeHome_Exist = 18039;
		public const int AddZigbeeHome_Exist = 18040;
		public const int uZigbeeHome_NoRecord = 18041;
		public const int uBackupClassIdNoIsYou = 18042;
		public const int uBackupNameExists = 18043;
		public const int ReleaseGatewayToZigbeeHome_NoExist = 18044;
		public const int ReleaseGatewayToZigbeeHome_NoBind = 18045;
		public const int uZigbeeHome_GatewayExixts = 18046;
		public const int uEditShareData_NotExixts = 18047;
		public const int uShareData_SubAccoutNotExixts = 18048;
		public const int uShareData_Fail = 18049;
		public const int BindSubAccount_SameAccount = 18050;
		public const int BindSubAccount_NoAddMainAccount = 18051;
		/// <summary>
		/// The keys from uAddIntelligentLockMsg run 21000 to 21024 without a gap, in declaration
		/// order.
		/// </summary>
		public const int uAddIntelligentLockMsg = 21000;
		public const int uAddThreeLoadRelayMsg = 21001;
		public const int uAddOneLoadDimmableLightMsg = 21002;
		public const int uAddTwoButtonPanelMsg = 21003;
		public const int uAddThreeButtonPanelMsg = 21004;
		public const int uAddFourButtonPanelMsg = 21005;
		public const int uAddCurtainAutoOpenMsg = 21006;
		public const int uAddCurtainSiphonateMsg = 21007;
		public const int uAddSensorInfraredMsg = 21008;
		public const int uAddSensorDoorWindowMsg = 21009;
		public const int uAddSensorCarbonMonoxideMsg = 21010;
		public const int uAddSensorFireMsg = 21011;
		public const int uAddSensorWaterMsg = 21012;
		public const int uAddAirSwitchCloudContrMsg = 21013;
		public const int uAddRepeaterZigbeeMsg = 21014;
		public const int uAddAirConditionerZbGatewayMsg = 21015;
		public const int uAddSensorPirMsg = 21016;
		public const int uAddSensorTemperatureAndHumidityMsg = 21017;
		public const int uAddFangyueTwoButtonPanelMsg = 21018;
		public const int uAddFangyueFourButtonPanelMsg = 21019;
		public const int uAddFangyueEightButtonPanelMsg = 21020;
		public const int uAddFangyueEnvironmentPanelMsg = 21021;
		public const int uAddCurtaunPanelMsg = 21022;
		public const int uAddSensorCeilingGasMsg = 21023;
		public const int uAddSensorSphericalMotionMsg = 21024;
		/// <summary>
		/// The digits in these names do not give the value or an offset from it: uDeviceBelongId100
		/// is 40000, and uDeviceBelongId13 is 40014. No field holds 40002 to 40005, 40007 to 40013
		/// or 40017.
		/// </summary>
		public const int uDeviceBelongId100 = 40000;
		public const int uDeviceBelongId200 = 40001;
		public const int uDeviceBelongId3600 = 40006;
		public const int uDeviceBelongId13 = 40014;
		public const int uDeviceBelongId14 = 40015;
		public const int uDeviceBelongId15 = 40016;
		public const int uDeviceBelongId2310 = 40018;
		/// <summary>
		/// uDeviceDirectionName1 to Name32 hold 70000 to 70031, so NameN is 69999 + N
		/// (uDeviceDirectionName10 is 70009).
		/// </summary>
		public const int uDeviceDirectionName1 = 70000;
		public const int uDeviceDirectionName2 = 70001;
		public const int uDeviceDirectionName3 = 70002;
		public const int uDeviceDirectionName4 = 70003;
		public const int uDeviceDirectionName5 = 70004;
		public const int uDeviceDirectionName6 = 70005;
		public const int uDeviceDirectionName7 = 70006;
		public const int uDeviceDirectionName8 = 70007;
		public const int uDeviceDirectionName9 = 70008;
		public const int uDeviceDirectionName10 = 70009;
		public const int uDeviceDirectionName11 = 70010;
		public const int uDeviceDirectionName12 = 70011;
		public const int uDeviceDirectionName13 = 70012;
		public const int uDeviceDirectionName14 = 70013;
		public const int uDeviceDirectionName15 = 70014;
		public const int uDeviceDirectionName16 = 70015;
		public const int uDeviceDirectionName17 = 70016;
		public const int uDeviceDirectionName18 = 70017;
		public const int uDeviceDirectionName19 = 70018;
		public const int uDeviceDirectionName20 = 70019;
		public const int uDeviceDirectionName21 = 70020;
		public const int uDeviceDirectionName22 = 70021;
		public const int uDeviceDirectionName23 = 70022;
		public const int uDeviceDirectionName24 = 70023;
		public const int uDeviceDirectionName25 = 70024;
		public const int uDeviceDirectionName26 = 70025;
		public const int uDeviceDirectionName27 = 70026;
		public const int uDeviceDirectionName28 = 70027;
		public const int uDeviceDirectionName29 = 70028;
		public const int uDeviceDirectionName30 = 70029;
		public const int uDeviceDirectionName31 = 70030;
		public const int uDeviceDirectionName32 = 70031;

		//Logic
		public static readonly int cancel = 5097;
		/// <summary>
		/// The logic block runs from cancel at 5097 to theOutdoorUnit at 5417, and its fields are
		/// static readonly. cancel, confrim and tip differ only in case from Cancel, Confrim and
		/// Tip, which hold other numbers.
		/// </summary>
		public static readonly int confrim = 5098;
		public static readonly int tip = 5099;
		public static readonly int LogicList = 5100;
		public static readonly int nothing = 5101;
		public static readonly int type = 5102;
		public static readonly int moment = 5103;
		public static readonly int Advancedelay = 5104;
		public static readonly int selectedtime = 5105;
		public static readonly int location = 5106;
		public static readonly int locationmode = 5107;
		public static readonly int leavehome = 5108;
		public static readonly int athome = 5109;
		public static readonly int weather = 5110;
		public static readonly int geographicalposition = 5111;
		public static readonly int callthepolice = 5112;
		public static readonly int logicathomegarrison = 5113;
		public static readonly int logicremovehomegarrison = 5114;
		public static readonly int urgentwithdrawal = 5115;
		public static readonly int emergencybutton = 5116;
		public static readonly int Native = 5117;
		public static readonly int songname = 5118;
		public static readonly int songer = 5119;
		public static readonly int Updatelogic = 5120;
		public static readonly int edit = 5121;
		public static readonly int del = 5122;
		public static readonly int selection = 5123;
		public static readonly int combination = 5124;
		public static readonly int timecondition = 5125;
		public static readonly int devicestate = 5126;
		public static readonly int automation = 5127;
		public static readonly int starttime = 5128;
		public static readonly int Prompt = 5129;
		public static readonly int timesetting = 5130;
		public static readonly int endtime = 5131;
		public static readonly int schedule = 5132;
		public static readonly int time = 5133;
		public static readonly int Sunrisesunset = 5134;
		public static readonly int cycle = 5135;
		public static readonly int completeNext = 5136;
		public static readonly int Selectedtimetype = 5137;
		public static readonly int Timecondition = 5138;
		public static readonly int condition = 5139;
		public static readonly int pushset = 5140;
		public static readonly int pushswitch = 5141;
		public static readonly int custompush = 5142;
		public static readonly int sunrisebefore = 5143;
		public static readonly int sunriseafter = 5144;
		public static readonly int sunsetbefore = 5145;
		public static readonly int sunsetafter = 5146;
		public static readonly int repeat = 5147;
		public static readonly int executeonce = 5148;
		public static readonly int everyday = 5149;
		public static readonly int workingday = 5150;
		public static readonly int weekend = 5151;
		public static readonly int week = 5152;
		/// <summary>
		/// mon to sun hold 5153 to 5159 in the order mon, tue, wed, thu, frl, sat, sun, so the k-th
		/// day in that order is 5152 + k. mon1 to sun1 further down follow the same order at 5292 +
		/// k.
		/// </summary>
		public static readonly int mon = 5153;
		public static readonly int tue = 5154;
		public static readonly int wed = 5155;
		public static readonly int thu = 5156;
		public static readonly int frl = 5157;
		public static readonly int sat = 5158;
		public static readonly int sun = 5159;
		public static readonly int date = 5160;
		public static readonly int startdate = 5161;
		public static readonly int enddate = 5162;
		public static readonly int logiccustom = 5163;
		public static readonly int Implementationgoals = 5164;
		public static readonly int week1 = 5165;
		public static readonly int addaction = 5166;
		public static readonly int selecttype = 5167;
		public static readonly int device = 5168;
		public static readonly int scene = 5169;
		public static readonly int Alreadyautomated = 5170;
		public static readonly int adddevice = 5171;
		public static readonly int selectdevice = 5172;
		public static readonly int Geothermal = 5173;
		public static readonly int Lock = 5174;
		public static readonly int Button = 5175;
		public static readonly int sensor = 5176;
		public static readonly int selects = 5177;
		public static readonly int setup = 5178;
		public static readonly int state = 5179;
		public static readonly int open = 5180;
		public static readonly int close = 5181;
		public static readonly int brightness = 5182;
		public static readonly int Contactss = 5183;
		public static readonly int delayedstate = 5184;
		public static readonly int advance = 5185;
		public static readonly int delayed = 5186;
		public static readonly int addscene = 5187;
		public static readonly int selectscene = 5188;
		public static readonly int selectsavedautomation = 5189;
		public static readonly int thename = 5190;
		public static readonly int PleaseEnterLogicName = 5191;
		public static readonly int addtime = 5192;
		public static readonly int selectcommontimetype = 5193;
		public static readonly int newautomation = 5194;
		public static readonly int editautomation = 5195;
		public static readonly int open1 = 5196;
		public static readonly int disable = 5197;
		public static readonly int selectsavedautomationstate = 5198;
		public static readonly int currenttemperature = 5199;
		public static readonly int actemperature = 5200;
		public static readonly int Selectiontemperature = 5201;
		public static readonly int acSelectiontemperature = 5202;
		public static readonly int selectthecondition = 5203;
		public static readonly int selectlogiccondition = 5204;
		public static readonly int selectlogic = 5205;
		public static readonly int selectlogicscene = 5206;
		public static readonly int Whethertocancel = 5207;
		public static readonly int Luminancevalue = 5208;
		public static readonly int temperature = 5209;
		public static readonly int Percentage = 5210;
		public static readonly int selectdevicestatuscondition = 5211;
		public static readonly int end = 5212;
		public static readonly int multicondition = 5213;
		public static readonly int Allconditions = 5214;
		public static readonly int anycondition = 5215;
		public static readonly int minute = 5216;
		public static readonly int second = 5217;
		public static readonly int month = 5218;
		public static readonly int day = 5219;
		public static readonly int logicminute = 5220;
		public static readonly int monthday = 5221;
		public static readonly int ReshAirRead = 5222;
		public static readonly int devicedelaytime = 5223;
		public static readonly int inputnumber = 5224;
		public static readonly int selectedmode = 5225;
		public static readonly int foolheattemperature = 5226;
		public static readonly int freshairmode = 5227;
		public static readonly int singleclick = 5228;
		public static readonly int longpress = 5229;
		public static readonly int longpressrelease = 5230;
		public static readonly int doubleclick = 5231;
		public static readonly int play = 5232;
		public static readonly int normal = 5233;
		public static readonly int low = 5234;
		public static readonly int nontrigger = 5235;
		public static readonly int trigger = 5236;
		public static readonly int humidity = 5237;
		public static readonly int difference = 5238;
		public static readonly int middle = 5239;
		public static readonly int excellent = 5240;
		public static readonly int Rename = 5241;
		public static readonly int monthly = 5242;
		public static readonly int everyyear = 5243;
		public static readonly int Number = 5244;
		public static readonly int ambienttemperature = 5245;
		public static readonly int selectionmusic = 5246;
		public static readonly int unsuccessful = 5247;
		public static readonly int complete = 5248;
		public static readonly int Lights = 5249;
		public static readonly int Curtains = 5250;
		public static readonly int AC = 5251;
		public static readonly int MusicModel = 5252;
		public static readonly int FoolHeat = 5253;
		public static readonly int DryContactPanel = 5254;
		public static readonly int nottime = 5255;
		public static readonly int timecondition1 = 5256;
		public static readonly int timeperiod = 5257;
		public static readonly int sunrise = 5258;
		public static readonly int sunset = 5259;
		public static readonly int noon = 5260;
		public static readonly int noonbefore = 5261;
		public static readonly int noonafter = 5262;
		public static readonly int sametime = 5263;
		public static readonly int security = 5264;
		public static readonly int withdrawal = 5265;
		public static readonly int defence = 5266;
		public static readonly int selectionconditions = 5267;
		public static readonly int securityconditions = 5268;
		public static readonly int someone = 5269;
		public static readonly int unmanned = 5270;
		public static readonly int logicopen = 5271;
		public static readonly int logicclose = 5272;
		public static readonly int waterleakage = 5273;
		public static readonly int noleakage = 5274;
		public static readonly int gas = 5275;
		public static readonly int nogas = 5276;
		public static readonly int smokescreen = 5277;
		public static readonly int nosmokescreen = 5278;
		public static readonly int securitymode = 5279;
		public static readonly int immediateexecution = 5280;
		public static readonly int timeframe = 5281;
		public static readonly int customroom = 5282;
		public static readonly int setupcycle = 5283;
		public static readonly int automation1 = 5284;
		public static readonly int automationname = 5285;
		public static readonly int ifcondition = 5286;
		public static readonly int execute = 5287;
		public static readonly int followingconditions = 5288;
		public static readonly int addconditions = 5289;
		public static readonly int addfunction = 5290;
		public static readonly int custombrightness = 5291;
		public static readonly int custompercentage = 5292;
		/// <summary>
		/// mon1 to sun1 hold 5293 to 5299, a second day run separate from mon to sun at 5153 to
		/// 5159.
		/// </summary>
		public static readonly int mon1 = 5293;
		public static readonly int tue1 = 5294;
		public static readonly int wed1 = 5295;
		public static readonly int thu1 = 5296;
		public static readonly int frl1 = 5297;
		public static readonly int sat1 = 5298;
		public static readonly int sun1 = 5299;
		/// <summary>
		/// button1 to button4 hold 5300 to 5303, so buttonN is 5299 + N.
		/// </summary>
		public static readonly int button1 = 5300;
		public static readonly int button2 = 5301;
		public static readonly int button3 = 5302;
		public static readonly int button4 = 5303;
		public static readonly int doyouwanttodelete = 5304;
		public static readonly int onoff = 5305;
		public static readonly int unattendedtime = 5306;
		public static readonly int unattendedtime1 = 5307;
		public static readonly int closetimeout = 5308;
		public static readonly int closetime = 5309;
		/// <summary>
		/// weekly takes 5340 after closetime at 5309, so no field holds 5310 to 5339.
		/// </summary>
		public static readonly int weekly = 5340;
		public static readonly int selectweek = 5341;
		public static readonly int doorLock = 5342;
		public static readonly int userlist = 5343;
		public static readonly int lockpassword = 5344;
		public static readonly int fingerprint = 5345;
		public static readonly int ic = 5346;
		public static readonly int Airswitch = 5347;
		public static readonly int createtimetext = 5348;
		public static readonly int adddelay = 5349;
		public static readonly int logiccool = 5350;
		public static readonly int logicheat = 5351;
		public static readonly int logicauto = 5352;
		public static readonly int logicdry = 5353;
		public static readonly int logicfanonly = 5354;
		public static readonly int logiclow = 5355;
		public static readonly int logicmedium = 5356;
		public static readonly int logichigh = 5357;
		public static readonly int logictemplate = 5358;
		public static readonly int onlight = 5359;
		public static readonly int offlight = 5360;
		public static readonly int OnOffSwitch = 5361;
		public static readonly int addlinkageevent = 5362;
		public static readonly int editlinkageevent = 5363;
		public static readonly int selectunlockingmode = 5364;
		public static readonly int lockaddaction = 5365;
		public static readonly int linkageevent = 5366;
		public static readonly int current = 5367;
		public static readonly int selecfoolr = 5368;
		public static readonly int delaytip = 5369;
		public static readonly int usertip = 5370;
		public static readonly int scenetip = 5371;
		public static readonly int securitytip = 5372;
		public static readonly int defaulttext = 5373;
		public static readonly int addsensor = 5374;
		public static readonly int addlighting = 5375;
		public static readonly int application = 5376;
		public static readonly int automationaddtext = 5377;
		public static readonly int tiptextnull = 5378;
		public static readonly int tiplocktextnull = 5379;
		public static readonly int openmode = 5380;
		public static readonly int addnull = 5381;
		public static readonly int look = 5382;
		public static readonly int closeUp = 5383;
		public static readonly int yearSone = 5384;
		public static readonly int monthSone = 5385;
		public static readonly int daySone = 5386;
		public static readonly int numberSone = 5387;
		public static readonly int openAutomationSone = 5388;
		public static readonly int timeSetSone = 5389;
		public static readonly int invalidSetting = 5390;
		public static readonly int hour = 5391;
		public static readonly int lockOpen = 5392;
		public static readonly int setDoorLockOpen = 5393;
		public static readonly int less = 5394;
		public static readonly int more = 5395;
		public static readonly int @or = 5396;
		public static readonly int timeNull = 5397;
		public static readonly int numberInput = 5398;
		public static readonly int closeFailed = 5399;
		public static readonly int openFailed = 5400;
		public static readonly int addFailed = 5401;
		public static readonly int timeSensitive = 5402;
		public static readonly int executeSone = 5403;
		/// <summary>
		/// hour1 (5404), hour (5391), Hour (13116) and AirerHour (384) are four separate keys.
		/// </summary>
		public static readonly int hour1 = 5404;
		public static readonly int mi = 5405;
		public static readonly int nightLightSwitch = 5406;
		public static readonly int colorTemperature = 5407;
		public static readonly int buzzer = 5408;
		public static readonly int ambientLight = 5409;
		public static readonly int illuminanceValue = 5410;
		public static readonly int dark = 5411;
		public static readonly int bright = 5412;
		public static readonly int tipIlluminanceValue = 5413;
		public static readonly int videoIntercom = 5414;
		public static readonly int dong = 5415;
		public static readonly int unit = 5416;
		/// <summary>
		/// theOutdoorUnit at 5417 is the last field declared in this block. The values 5418 to 5434
		/// that continue it are declared earlier, among the 3xx keys.
		/// </summary>
		public static readonly int theOutdoorUnit = 5417;
		/// <summary>
		/// Keys that screens name and this table lacked. Those named as Id/ID_ plus a number take that
		/// number when it was free; the rest take unused values from 80001 on. The R.StringKey ones
		/// are const so that the StringKey enum can name them.
		/// </summary>
		public static readonly int AddPageBackup = 80001;
		/// <summary>
		/// From AddPageBackup at 80001 the values run one step at a time to Floor at 80053, in
		/// declaration order.
		/// </summary>
		public static readonly int AfterSucceed = 80002;
		public static readonly int AllDevices = 80003;
		public static readonly int AoobackupUploadSuc = 80004;
		public static readonly int AutoBackup = 80005;
		public static readonly int AutoBackupContent2 = 80006;
		public static readonly int C02_QUALITY_BAD = 80007;
		public static readonly int C02_QUALITY_EXCELLENT = 80008;
		public static readonly int C02_QUALITY_GOOD = 80009;
		public static readonly int C02_QUALITY_LESS_GOOD = 80010;
		public static readonly int ConfimBind = 80011;
		public static readonly int ConfrimDeleteCurrentPageBackupPrompt = 80012;
		public static readonly int ConfrimResetAppPrompt = 80013;
		public static readonly int CoverBackupNameFile = 80014;
		public static readonly int DataRevision = 80015;
		public static readonly int DeleteBackupDataFail = 80016;
		public static readonly int DoNotShowPrompt = 80017;
		public static readonly int EditorBackupPageName = 80018;
		public static readonly int ElectricFloorHeatingHumidity = 80019;
		public static readonly int Finish = 80020;
		public static readonly int IKnow = 80021;
		public static readonly int I_QUALITY_EXCELLENT = 80022;
		public static readonly int I_QUALITY_GOOD = 80023;
		public static readonly int I_QUALITY_KINDAGOOD = 80024;
		public static readonly int I_QUALITY_RIGHT = 80025;
		public static readonly int I_QUALITY_SLIGHT = 80026;
		public static readonly int I_QUALITY_UNKNOWN = 80027;
		public static readonly int I_QUALITY_WRONG = 80028;
		public static readonly int InputBackupPageNamePrompt = 80029;
		/// <summary>
		/// LivingRoom (80030) and uLivingRoom (16029) are separate keys. StudyRoom below at 80039
		/// has no u-prefixed counterpart among the fields here.
		/// </summary>
		public static readonly int LivingRoom = 80030;
		public static readonly int LoadBackupFail = 80031;
		public static readonly int OoobackupCoverPrompt = 80032;
		public static readonly int PleaseEnterHumidity = 80033;
		public static readonly int PleaseEnterTheNumber = 80034;
		public static readonly int PleaseEnterTheTemperature = 80035;
		public static readonly int Recover = 80036;
		public static readonly int RemindDataRevision = 80037;
		/// <summary>
		/// Scene here is 80038, distinct from scene (5169), Scence (11001) and uScence (15287).
		/// </summary>
		public static readonly int Scene = 80038;
		public static readonly int StudyRoom = 80039;
		public static readonly int Tab1 = 80040;
		public static readonly int TemperatureXm = 80041;
		public static readonly int TipSaveBackupDataFail = 80042;
		public static readonly int TipUploadBackupDataFailed = 80043;
		public static readonly int UnsupportCharacterInputPrompt = 80044;
		public static readonly int UploadBackup = 80045;
		public static readonly int UploadBackupDataToServer = 80046;
		public static readonly int airquality = 80047;
		public static readonly int availability = 80048;
		public static readonly int co2Value = 80049;
		public static readonly int restoreSuccess = 80050;
		public static readonly int Closing = 80051;
		public static readonly int DetleteDeviceTip = 80052;
		public static readonly int Floor = 80053;
		/// <summary>
		/// RequestTimeOut takes 80078 after Floor at 80053, so no field holds 80054 to 80077.
		/// </summary>
		public static readonly int RequestTimeOut = 80078;
		public static readonly int SelectLocalImage = 80079;
		/// <summary>
		/// C# accepts Unicode letters in identifiers, so this field is referenced by exactly these
		/// characters. Its value, 80080, continues the run after SelectLocalImage at 80079.
		/// </summary>
		public static readonly int 修改成功 = 80080;
		public static readonly int AddShareContent = 80081;
		public static readonly int ButtonOk = 80082;
		public static readonly int CancelSave = 80083;
		public static readonly int CommonDeviceGeneralInformation = 80084;
		public static readonly int ConfirmDeleteTheShareRoomContent = 80085;
		public static readonly int Device = 80086;
		public static readonly int DeviceHardWare = 80087;
		public static readonly int DeviceName = 80088;
		public static readonly int DeviceNumber = 80089;
		public static readonly int DeviceType = 80090;
		/// <summary>
		/// DirectionCounter takes 80092 after DeviceType at 80090, skipping 80091. MiniLightText
		/// below takes 80105, skipping 80104.
		/// </summary>
		public static readonly int DirectionCounter = 80092;
		public static readonly int DirectionPositive = 80093;
		public static readonly int EditorCornSettingLimiteDownTip = 80094;
		public static readonly int EditorCornSettingLimiteElectricalMachineryState = 80095;
		public static readonly int EditorCornSettingLimiteEndPointDown = 80096;
		public static readonly int EditorCornSettingLimiteEndPointUp = 80097;
		public static readonly int EditorCornSettingLimiteQuestionReset = 80098;
		public static readonly int EditorCornSettingLimiteUpTip = 80099;
		public static readonly int EditorCurtainContralBtnValue = 80100;
		public static readonly int EditorCurtainSettingDirection = 80101;
		public static readonly int EditorCurtainSettingLimit = 80102;
		public static readonly int FactoryName = 80103;
		public static readonly int MiniLightText = 80105;
		public static readonly int MyResidence_clickShanChuZhuZhai = 80106;
		public static readonly int MyResidence_clickShuiFuXinXi = 80107;
		public static readonly int MyRoom_NewRoom = 80108;
		public static readonly int MyRoom_roomText = 80109;
		public static readonly int NoAnySharedContent = 80110;
		public static readonly int NotNewShardDevice = 80111;
		public static readonly int NotNewShardScene = 80112;
		public static readonly int OTAVersion = 80113;
		public static readonly int Online_delete = 80114;
		public static readonly int OpenLibraryEditor = 80115;
		public static readonly int PhoneDeviceCurtainSettionInfoTimeOut = 80116;
		public static readonly int Remove = 80117;
		public static readonly int Residence_SameFloor = 80118;
		public static readonly int Residence_address_title = 80119;
		public static readonly int Residence_deleteRoomTip = 80120;
		public static readonly int Residence_deleteTip = 80121;
		public static readonly int Residence_floor = 80122;
		public static readonly int Residence_floorHintText = 80123;
		public static readonly int Residence_floorList = 80124;
		public static readonly int Residence_rename = 80125;
		public static readonly int Residence_renameFloor = 80126;
		public static readonly int Residence_save = 80127;
		public static readonly int Share_JustLookAt = 80128;
		public static readonly int StringDevicePirSenserLuxMark = 80129;
		public static readonly int StringDevicePirSenserLuxSetMark = 80130;
		public static readonly int StringDevicePirSenserLuxTip1 = 80131;
		public static readonly int StringDevicePirSenserLuxTip10 = 80132;
		public static readonly int StringDevicePirSenserLuxTip20 = 80133;
		public static readonly int StringDevicePirSenserLuxTip30 = 80134;
		public static readonly int StringLocalDeviceGetRequestBindTitle = 80135;
		public static readonly int StringPirResultSet = 80136;
		public static readonly int StringPirResultSetDelayTip = 80137;
		public static readonly int StringPirResultSetTargetTip = 80138;
		public static readonly int StringPublicCancel = 80139;
		public static readonly int StringPublicConfirm = 80140;
		public static readonly int StringPublicMinutes = 80141;
		public static readonly int StringPublicSave = 80142;
		public static readonly int StringPublicSeconds = 80143;
		public static readonly int SystemVersion = 80144;
		public static readonly int TheOtherFloor = 80145;
		public static readonly int ViewDefaultTextID = 80146;
		public static readonly int AlarmTypeText_OperatingEventNotificationCommand = 80147;
		public static readonly int MsgCenter_AbnormalDefenseSettings = 80148;
		public static readonly int MsgCenter_AllIsRead = 80149;
		public static readonly int MsgCenter_AllReadTip = 80150;
		public static readonly int MsgCenter_AwaySafetyGarrison = 80151;
		public static readonly int MsgCenter_ClearAllMsg = 80152;
		public static readonly int MsgCenter_ClearAllMsgTip = 80153;
		public static readonly int MsgCenter_Day = 80154;
		public static readonly int MsgCenter_DeleteTip = 80155;
		public static readonly int MsgCenter_HomeSafetyGarrison = 80156;
		public static readonly int MsgCenter_NightSafetyGarrison = 80157;
		public static readonly int MsgCenter_Year = 80158;
		public static readonly int SendSuccess = 80159;
		public static readonly int StatuMsg_Normal = 80160;
		public static readonly int SysSet_MsgManagement = 80161;
		public static readonly int UserCenter_AuthCode_Tip = 80162;
		/// <summary>
		/// ID_12HoursOfSecurity_SubTitle at 80163 ends this run. The next value from the 80001
		/// range is 80201, so no field holds 80164 to 80200.
		/// </summary>
		public static readonly int ID_12HoursOfSecurity_SubTitle = 80163;
		/// <summary>
		/// ID_15016 shares 15016 with uCancel. A consumer keyed on the number cannot tell the two
		/// names apart, and this one is static readonly while uCancel is const.
		/// </summary>
		public static readonly int ID_15016 = 15016;
		/// <summary>
		/// ID_15048_ shares 15048 with uAddWiredGateway. The Chinese suffix is part of the
		/// identifier and has no effect on the value.
		/// </summary>
		public static readonly int ID_15048_线路添加成功 = 15048;
		/// <summary>
		/// ID_15056 shares 15056 with uFinish.
		/// </summary>
		public static readonly int ID_15056 = 15056;
		/// <summary>
		/// ID_15088_ shares 15088 with uFirmwareUpdate.
		/// </summary>
		public static readonly int ID_15088_硬件升级 = 15088;
		/// <summary>
		/// ID_15101 shares 15101 with uDelete. Delete (13124) and ID_Delete (80209) are separate
		/// keys.
		/// </summary>
		public static readonly int ID_15101 = 15101;
		/// <summary>
		/// ID_15278_ shares 15278 with uLevelUp.
		/// </summary>
		public static readonly int ID_15278_立即升级 = 15278;
		/// <summary>
		/// From here to ID_15300, each field shares its number with the u-prefixed update key of
		/// the same value. There is no ID_15291, so uGetGatewayInfoFail keeps 15291 to itself.
		/// </summary>
		public static readonly int ID_15290 = 15290;
		public static readonly int ID_15292 = 15292;
		public static readonly int ID_15293 = 15293;
		public static readonly int ID_15294 = 15294;
		public static readonly int ID_15295 = 15295;
		public static readonly int ID_15296 = 15296;
		public static readonly int ID_15297 = 15297;
		public static readonly int ID_15298 = 15298;
		public static readonly int ID_15299 = 15299;
		public static readonly int ID_15300 = 15300;
		/// <summary>
		/// ID_15307 shares 15307 with uWaitting.
		/// </summary>
		public static readonly int ID_15307 = 15307;
		/// <summary>
		/// ID_15318_ shares 15318 with uNothing.
		/// </summary>
		public static readonly int ID_15318_已升级到最新版本 = 15318;
		/// <summary>
		/// ID_15377_ shares 15377 with uFirmwareVersion.
		/// </summary>
		public static readonly int ID_15377_固件版本 = 15377;
		/// <summary>
		/// ID_15383 and ID_15384 share their numbers with uConfirmWantToStopUpdate and
		/// uResponseTimeoutsAndUpdateFail.
		/// </summary>
		public static readonly int ID_15383 = 15383;
		public static readonly int ID_15384 = 15384;
		/// <summary>
		/// ID_15407_ shares 15407 with uHistoryVersion.
		/// </summary>
		public static readonly int ID_15407_历史版本 = 15407;
		/// <summary>
		/// ID_15494_ shares 15494 with uErrorGatewayLostMsg.
		/// </summary>
		public static readonly int ID_15494_请先连接网关 = 15494;
		/// <summary>
		/// ID_15497 and ID_15498 share their numbers with Month and Day.
		/// </summary>
		public static readonly int ID_15497 = 15497;
		public static readonly int ID_15498 = 15498;
		/// <summary>
		/// ID_15514_ and ID_15515_ share their numbers with uCoordinator and uVirtualDrive.
		/// </summary>
		public static readonly int ID_15514_A协调器 = 15514;
		public static readonly int ID_15515_虚拟驱动 = 15515;
		/// <summary>
		/// ID_15521_ shares 15521 with uHardwareVersion.
		/// </summary>
		public static readonly int ID_15521_硬件型号 = 15521;
		/// <summary>
		/// ID_15528_ shares 15528 with uImageId.
		/// </summary>
		public static readonly int ID_15528_镜像ID = 15528;
		/// <summary>
		/// ID_15548_ shares 15548 with uHardwareDate.
		/// </summary>
		public static readonly int ID_15548_硬件日期 = 15548;
		/// <summary>
		/// ID_15610_ shares 15610 with uAddWirelessGateway.
		/// </summary>
		public static readonly int ID_15610_无线网关配网成功 = 15610;
		/// <summary>
		/// ID_15689_ to ID_15691_ share their numbers with uNowFirmwareVersion, uNewFirmwareVersion
		/// and uEditorContent.
		/// </summary>
		public static readonly int ID_15689_当前版本 = 15689;
		public static readonly int ID_15690_最新版本 = 15690;
		public static readonly int ID_15691_功能更新 = 15691;
		/// <summary>
		/// ID_15900_ to ID_15902_ share their numbers with uContinuteToAddGateway,
		/// uGobackToHomePage and uAddgatewaySuccess.
		/// </summary>
		public static readonly int ID_15900_回到设备添加 = 15900;
		public static readonly int ID_15901_重新搜索 = 15901;
		public static readonly int ID_15902_恭喜您_无线网关配网完成 = 15902;
		/// <summary>
		/// The ID_ keys without a number in the name resume the 80001 range at 80201 and run
		/// without a gap to ID_UserPassword_Setting at 80223.
		/// </summary>
		public static readonly int ID_24HoursOfSecurity_SubTitle = 80201;
		public static readonly int ID_AddNewSensor = 80202;
		public static readonly int ID_Add_Select_Device = 80203;
		public static readonly int ID_AlarmAccessoriesManagement = 80204;
		public static readonly int ID_AlreadyBypass = 80205;
		public static readonly int ID_BindOrModifyPinCode = 80206;
		public static readonly int ID_DelayTimeOut_SubTitle = 80207;
		public static readonly int ID_DelayedSecurity_SubTitle = 80208;
		/// <summary>
		/// ID_Delete at 80209 is separate from Delete (13124), uDelete (15101), ID_15101 (15101)
		/// and del (5122).
		/// </summary>
		public static readonly int ID_Delete = 80209;
		public static readonly int ID_DeleteSensorTips = 80210;
		public static readonly int ID_ExistSensor = 80211;
		public static readonly int ID_ExistSensorDevicesTips = 80212;
		public static readonly int ID_GarrisonAreaInformationPush = 80213;
		public static readonly int ID_HomeExistSensorDevicesTips = 80214;
		public static readonly int ID_MaskSetting = 80215;
		public static readonly int ID_Not_Set = 80216;
		/// <summary>
		/// ID_Password at 80217 is separate from Password (173), uPassword (15124) and lockpassword
		/// (5344).
		/// </summary>
		public static readonly int ID_Password = 80217;
		public static readonly int ID_Password_Setting = 80218;
		public static readonly int ID_PinCodeManagement = 80219;
		public static readonly int ID_Resume_Shielding = 80220;
		public static readonly int ID_SensorDevicesNotFoundTips = 80221;
		public static readonly int ID_SetUpFiveGroupOfPasswords = 80222;
		public static readonly int ID_UserPassword_Setting = 80223;
		/// <summary>
		/// The String-prefixed keys continue the run from 80224 to 80242 without a gap.
		/// </summary>
		public static readonly int StringBindingNewEmail = 80224;
		public static readonly int StringChangePhoneNotFinish = 80225;
		public static readonly int StringConfirmNewPassword = 80226;
		public static readonly int StringEmail = 80227;
		public static readonly int StringFormatThatIsNotApply = 80228;
		public static readonly int StringGetVerificationCode = 80229;
		public static readonly int StringNewPassword = 80230;
		public static readonly int StringOldEmailCheck = 80231;
		public static readonly int StringPasswordNotSame = 80232;
		public static readonly int StringVerificationCode = 80233;
		public static readonly int StringWayForAuthentication = 80234;
		public static readonly int StringYourAccount = 80235;
		public static readonly int StringChangeEmailSucceed = 80236;
		public static readonly int StringCodeNotFound = 80237;
		public static readonly int StringForgotPassword = 80238;
		public static readonly int StringPasswordHadChange = 80239;
		public static readonly int StringResendVerificationCode = 80240;
		public static readonly int StringResetAccountPasswordMode = 80241;
		public static readonly int StringSecondaryPasswordLength = 80242;
		/// <summary>
		/// From here the fields are const again, so these Chinese-named keys can be used as
		/// constant expressions. The run covers 80243 to 80263 without a gap.
		/// </summary>
		public const int 与原密码不能相同 = 80243;
		public const int 二级密码尝试过多 = 80244;
		public const int 以前二区密过错误再输 = 80245;
		public const int 修改二级密码 = 80246;
		public const int 修改手势密码 = 80247;
		public const int 发送 = 80248;
		public const int 密码错误重新输入 = 80249;
		public const int 必须不小于个点 = 80250;
		public const int 忘记二级密码 = 80251;
		public const int 忘记密码 = 80252;
		public const int 绘制图案密码 = 80253;
		public const int 设置洞洞六手势密码 = 80254;
		public const int 请先验证以前的二级密码 = 80255;
		public const int 请再次输入 = 80256;
		public const int 请输入二级密码 = 80257;
		public const int 请输入新的二级密码 = 80258;
		public const int 请输入验证码 = 80259;
		public const int 输入密码不一致 = 80260;
		public const int 重发 = 80261;
		public const int 验证图案密码 = 80262;
		/// <summary>
		/// 80263 is the highest value in the table, so a new key given the next free number in this
		/// range would take 80264.
		/// </summary>
		public const int 验证码错误 = 80263;
		}
	}
