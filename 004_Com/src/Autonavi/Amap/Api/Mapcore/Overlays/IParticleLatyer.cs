using Android.Runtime;
using Com.Amap.Api.Maps.Model.Particle;
using Com.Amap.Api.Maps.Model;
using System;

namespace Com.Autonavi.Amap.Api.Mapcore.Overlays
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']"
    [Register("com/autonavi/amap/api/mapcore/overlays/IParticleLatyer", "", "Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker")]
    public partial interface IParticleLatyer : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='getCurrentParticleNum' and count(parameter)=0]"
        int CurrentParticleNum
        {
            // The Java getter is getCurrentParticleNum with JNI signature ()I, so the value is a
            // 32-bit Java int. The connector string names the invoker type and the assembly
            // Shared.Droid.QualaZo. Renaming either one breaks the lookup of the managed handler
            // at registration time. The interface name IParticleLatyer is spelled as in the Java
            // package path. Correcting the spelling here alone would stop the type from binding to
            // com/autonavi/amap/api/mapcore/overlays/IParticleLatyer. Methods that take a long map
            // to JNI J (64-bit) and methods that take an int map to I (32-bit). This is why
            // SetDuration and SetParticleLifeTime use C# long, while SetMaxParticles and
            // SetStartParticleSize use int. If a C# parameter type is changed without changing the
            // signature string, the registration no longer matches the Java method. SetPreWram
            // keeps the Java name setPreWram exactly, because JNI resolves methods by exact name.
            [Register("getCurrentParticleNum", "()I", "GetGetCurrentParticleNumHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='destroy' and count(parameter)=0]"
        [Register("destroy", "()V", "GetDestroyHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void Destroy();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='pause' and count(parameter)=0]"
        [Register("pause", "()V", "GetPauseHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void Pause();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setCustomTexture' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.BitmapDescriptor']]"
        [Register("setCustomTexture", "(Lcom/amap/api/maps/model/BitmapDescriptor;)V", "GetSetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_Handler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetCustomTexture(global::Com.Amap.Api.Maps.Model.BitmapDescriptor p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setDuration' and count(parameter)=1 and parameter[1][@type='long']]"
        [Register("setDuration", "(J)V", "GetSetDuration_JHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetDuration(long p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setLoop' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setLoop", "(Z)V", "GetSetLoop_ZHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetLoop(bool p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setMaxParticles' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setMaxParticles", "(I)V", "GetSetMaxParticles_IHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetMaxParticles(int p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setParticleEmission' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ParticleEmissionModule']]"
        [Register("setParticleEmission", "(Lcom/amap/api/maps/model/particle/ParticleEmissionModule;)V", "GetSetParticleEmission_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_Handler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetParticleEmission(global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setParticleLifeTime' and count(parameter)=1 and parameter[1][@type='long']]"
        [Register("setParticleLifeTime", "(J)V", "GetSetParticleLifeTime_JHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetParticleLifeTime(long p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setParticleOverLifeModule' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ParticleOverLifeModule']]"
        [Register("setParticleOverLifeModule", "(Lcom/amap/api/maps/model/particle/ParticleOverLifeModule;)V", "GetSetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_Handler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetParticleOverLifeModule(global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setParticleShapeModule' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ParticleShapeModule']]"
        [Register("setParticleShapeModule", "(Lcom/amap/api/maps/model/particle/ParticleShapeModule;)V", "GetSetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_Handler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetParticleShapeModule(global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setParticleStartSpeed' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.VelocityGenerate']]"
        [Register("setParticleStartSpeed", "(Lcom/amap/api/maps/model/particle/VelocityGenerate;)V", "GetSetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_Handler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetParticleStartSpeed(global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setPreWram' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setPreWram", "(Z)V", "GetSetPreWram_ZHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetPreWram(bool p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setStartColor' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ColorGenerate']]"
        [Register("setStartColor", "(Lcom/amap/api/maps/model/particle/ColorGenerate;)V", "GetSetStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_Handler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetStartColor(global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setStartParticleSize' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register("setStartParticleSize", "(II)V", "GetSetStartParticleSize_IIHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetStartParticleSize(int p0, int p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='setVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void SetVisible(bool p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='start' and count(parameter)=0]"
        [Register("start", "()V", "GetStartHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void Start();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.autonavi.amap.api.mapcore.overlays']/interface[@name='IParticleLatyer']/method[@name='stop' and count(parameter)=0]"
        [Register("stop", "()V", "GetStopHandler:Com.Autonavi.Amap.Api.Mapcore.Overlays.IParticleLatyerInvoker, Shared.Droid.QualaZo")]
        void Stop();
    }
}
