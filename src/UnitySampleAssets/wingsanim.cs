/*
 * Animates wing depth. starto toggles open, and Update grows or shrinks the z scale by speed per
 * second toward maxsize or minsize. The static opened flag is true only while open and size has
 * reached maxsize; car_fly and carou read it to choose between driving and flying. The file also
 * declares image-effect setting enums with explicit numeric values.
 */
using UnityEngine;
public enum LightShaftsShadowmapMode{
	Dynamic,Static
}
public enum WaterQuality{
	High = 2,Medium = 1,Low = 0
}
public class wingsanim : MonoBehaviour {

	public float speed,size,minsize,maxsize;
	public bool open;
	/// <summary>
	/// Static, so one value is shared by every wingsanim, and each instance's Update overwrites it.
	/// </summary>
	public static bool opened;
	public void starto(){
		if(open == false){
			open = true;
		}else{
			open = false;
		}
	}
	void Update () {
		if(open == true){
			if(size <maxsize){
				opened = false;
				// Size is not clamped and can overshoot by one step: speed 2 and a 0.016 s frame
				// take 0.99 to 1.022 when maxsize is 1.
				size += Time.deltaTime * speed;
			}else{
				opened = true;
			}
		}else{
			opened = false;
			if(size >minsize){
				size -=Time.deltaTime * speed;
			}
		}
		// Only z is driven; x and y keep the transform's current values.
		this.transform.localScale = new Vector3(this.transform.localScale.x,this.transform.localScale.y,size);
	}
}
namespace UnitySampleAssets{
	public enum EdgeDetectMode{
		TriangleDepthNormals=0,
		RobertsCrossDepthNormals=1,
		SobelDepth=2,
		SobelDepthThin=3
	}
}
namespace UnitySampleAssets.ImageEffects{
	public enum LensflareStyle34{
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
	public enum TweakMode34{
		Basic = 0,
		Complex = 1
	}
	public enum HDRBloomMode{
		Auto  = 0,
		On  = 1,
		Off  = 2
	}
	public enum BloomScreenBlendMode{
		Screen = 0,
		Add = 1
	}
	public enum ShaftsScreenBlendMode{
		Screen = 0,
		Add = 1
	}
	public enum DofResolution{
		High = 2,
		Medium = 3,
		Low = 4
	}
	public enum DofBlurriness{
		Low = 1,
		High = 2,
		VeryHigh = 4
	}
	/// <summary>
	/// BackgroundAndForeground is 3, the bitwise OR of Background 1 and Foreground 2.
	/// </summary>
	[System.Flags]
	public enum BokehDestination{
		Background = 1,
		Foreground = 2,
		BackgroundAndForeground = 3
	}
	public enum Dof34QualitySetting{
		OnlyBackground = 1,
		BackgroundAndForeground = 2
	}
	public enum SunShaftsResolution{
		Low=0,
		Normal=1,
		High=2
	}
	public enum ColorCorrectionMode{
		Simple=0,
		Advanced=1
	}
	public enum AAMode{
		FXAA2=0,
		FXAA3Console=1,
		FXAA1PresetA=2,
		FXAA1PresetB=3,
		NFAA=4,
		SSAA=5,
		DLAA=6
	}
}
