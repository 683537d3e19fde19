/*
 * Drives the app through Stack for residences and rooms: each test registers a fresh account, adds
 * the gateway when it needs devices, then taps, types and sends commands before checking the
 * screen lines or the room JSON the app writes. A room must exist before Assign, PutInRoom or
 * MoveToRoom can place anything in it. Assign is the shared step for the drawer's Unallocated
 * page, and TemperatureRowShows reads the new room form's temperature row.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Home by residence and by room: the long press on the home's name, the room drawer, the room pages.</summary>
    public class HomeRoomTests
    {
        [Fact]
        public void LongPressOnTheHomesNameSwitchesTheResidence()
        {
            // No gateway is needed here: switching residences needs only the account and a second
            // residence.
            using (var s = new Stack())
            {
                s.Register("13800021001", "abc12345");
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uResidence));
                s.WaitFor(Stack.Text(R.uNowResidence));
                s.Tap("<Item/Add.png>");
                s.Type(Stack.Text(R.uPleaseInputResidenceName), "Villa");
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor("Villa");
                s.Send("back");
                s.Tap(Stack.Text(R.HomePage));
                // Find locates the line holding the My home text, and press sends a long press
                // there, which lists the residences.
                s.Send("press " + s.Find(Stack.Text(R.uMyHome)));
                s.Tap("Villa");
                // The name line, marked as taking a press, now reads Villa, so Home has switched
                // to that residence.
                s.WaitFor("[press] Villa");
            }
        }

        [Fact]
        public void UnassignedDeviceAndSceneGoIntoARoomFromTheDrawerAndHomeShowsThemByRoom()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800021002", "abc12345");
                s.AddGateway();
                // The room must exist first, because Assign picks it by name.
                s.NewRoom("Kitchen");
                s.Tap(Stack.Text(R.HomePage));
                Assign(s, R.uFunction, "On/off light", "Kitchen");
                // Assign ends with the drawer showing, and this Back leaves it.
                s.Tap("<Item/Back.png>");
                // A scene of no room, switching the light on.
                s.Tap(Stack.Text(R.Category));
                s.Tap("<Item/Add_Category.png>");
                s.Type(Stack.Text(R.PleaseInputSceneName), "Evening");
                s.SaveSceneSwitchingOn("On/off light");
                // The Automation text marks the return from the scene editor to the Category page.
                s.WaitFor(Stack.Text(R.Automation));
                s.Tap(Stack.Text(R.HomePage));
                // Scenes sit on the uScence tab of the same Unallocated page.
                Assign(s, R.uScence, "Evening", "Kitchen");

                // The drawer's room card shows the room on Home, with its scene and its device.
                s.Tap("Kitchen");
                s.WaitFor("Kitchen");
                s.Tap(Stack.Text(R.Scence));
                s.WaitFor("Evening");
                s.Tap(Stack.Text(R.Function));
                s.WaitFor("On/off light");
                // The room pages swipe back to the favourites, which hold neither.
                s.Send("swipe " + s.Find("Kitchen") + " right");
                s.WaitFor(Stack.Text(R.Favorite));
                // Nothing was made a favourite, so neither the light nor the room name may show.
                Assert.False(s.Shows("On/off light") || s.Shows("Kitchen"), string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void NewRoomKeepsThePictureFromTheCamera()
        {
            using (var s = new Stack())
            {
                s.Register("13800021003", "abc12345");
                // Stack.Photo is given as the camera's picture for the new room.
                s.NewRoom("Study", Stack.Photo);
                // HomeFile is asked for the Room_*.json file that holds Study.
                string file = s.HomeFile("Room_*.json", "Study");
                var room = JObject.Parse(File.ReadAllText(file));
                Assert.Equal(1, (int)room["BackgroundImageType"]);
                // The BackgroundImage name is resolved beside the room file, and that file's bytes
                // must match the photo's exactly.
                Assert.Equal(File.ReadAllBytes(Stack.Photo), File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(file), (string)room["BackgroundImage"])));
            }
        }

        [Fact]
        public void FavouriteDeviceStaysInTheFavouritesListAfterItsSettingsAreSaved()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800021004", "abc12345");
                s.AddGateway();
                // Both devices end up in Hall, so one room row opens either card.
                s.PutInRoom("On/off light", "Hall");
                s.MoveToRoom("Dimmer", "Hall");
                s.OpenCard("Hall", "On/off light");
                // The Collection icon on each card makes that device a favourite.
                s.Tap("<Item/Collection.png>");
                s.Send("back");
                s.OpenCard("Hall", "Dimmer");
                s.Tap("<Item/Collection.png>");
                s.Send("back");
                s.Tap(Stack.Text(R.Favorite));
                s.Tap(Stack.Text(R.uFunction));
                // Waiting for Dimmer, the second favourite, makes sure the list is drawn before
                // Edit is tapped.
                s.WaitFor("Dimmer");
                // Saving the first row's settings leaves both rows in the favourites.
                s.Tap(Stack.Text(R.uEditor));
                s.Tap(Stack.Text(R.uSave));
                s.WaitFor(Stack.Text(R.uEditor));
                Assert.True(s.Shows("On/off light") && s.Shows("Dimmer"), string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void NewRoomsTemperatureSensorIsPickedAndTakenBackInTheList()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800021004", "abc12345");
                s.AddGateway();
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uResidence));
                s.WaitFor(Stack.Text(R.uNowResidence));
                s.Tap(Stack.Text(R.uMyHome));
                s.Tap("<Item/Add.png>");
                // The add button may first offer a choice, so New room is tapped only when it
                // shows.
                if (s.Shows(Stack.Text(R.MyRoom_NewRoom)))
                    s.Tap(Stack.Text(R.MyRoom_NewRoom));
                // The PM2.5 sensor picked, then tapped again in the list: the room has no temperature sensor.
                s.Tap(Stack.Text(R.uTemperature));
                s.Tap("PM2.5 sensor");
                s.Tap(Stack.Text(R.uFinish));
                // Until polls, because the row stops reading Nothing only once the sensor is
                // picked.
                s.Until(() => s.Shows(Stack.Text(R.uTemperature)) && !TemperatureRowShows(s, Stack.Text(R.uNothing)));
                s.Tap(Stack.Text(R.uTemperature));
                s.Tap("PM2.5 sensor");
                s.Tap(Stack.Text(R.uFinish));
                // Picking the same sensor again clears it, so the row reads Nothing again.
                s.Until(() => TemperatureRowShows(s, Stack.Text(R.uNothing)));
            }
        }

        /// <summary>The new room form's temperature row shows the text.</summary>
        static bool TemperatureRowShows(Stack s, string text) =>
            s.Screen.SkipWhile(l => !l.EndsWith(" " + Stack.Text(R.uTemperature))).Skip(1).Take(2).Any(l => l.EndsWith(" " + text));

        [Fact]
        public void NoRoomChosenOnTheUnassignedPageOfAResidenceWithFloorsLeavesTheDeviceThere()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800021011", "abc12345");
                s.AddGateway();
                // A floor with a room on it.
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uResidence));
                s.WaitFor(Stack.Text(R.uNowResidence));
                s.Tap(Stack.Text(R.uMyHome));
                s.Tap("<Item/Add.png>");
                // The floor comes first, and the room is then added on the Ground floor's page.
                s.Tap(Stack.Text(R.Residence_floor));
                s.Type(Stack.Text(R.Residence_floorHintText), "Ground");
                s.Tap(Stack.Text(R.OkMsg));
                s.Tap("Ground");
                s.Tap("<Item/Add.png>");
                s.Type(Stack.Text(R.uPleaseInputRoomName), "Kitchen");
                s.Tap(Stack.Text(R.uSave));
                s.Send("back");
                s.Send("back");
                s.Send("back");

                // The picker opens on its first floor, the one of no room; taken as it is, nothing moves.
                s.Tap(Stack.Text(R.HomePage));
                s.Send("drawer");
                s.Tap(Stack.Text(R.Unallocated));
                s.Tap(Stack.Text(R.uFunction));
                s.Tap("On/off light");
                s.Tap(Stack.Text(R.AddTo));
                s.Tap(Stack.Text(R.uFinish));
                // The app must stay on UnallocatedRoomForm with the light still listed.
                s.On("UnallocatedRoomForm");
                Assert.True(s.Shows("On/off light"), string.Join("\n", s.Screen));
            }
        }

        /// <summary>From Home: the drawer's Unallocated card puts the device or scene (on the given tab) into the room; leaves the drawer showing.</summary>
        static void Assign(Stack s, int tab, string name, string room)
        {
            // Called from Home after the room is made; the tab is a text id such as uFunction or
            // uScence.
            s.Send("drawer");
            s.Tap(Stack.Text(R.Unallocated));
            s.Tap(Stack.Text(tab));
            s.Tap(name);
            s.Tap(Stack.Text(R.AddTo));
            s.Tap(room);
            s.Tap(Stack.Text(R.uFinish));
            // The item must leave the Unallocated list once Finish has moved it.
            Assert.False(s.Shows(name), string.Join("\n", s.Screen));
            // Back leaves the Unallocated page, so the drawer is showing for the caller.
            s.Tap("<Item/Back.png>");
        }
    }
}
