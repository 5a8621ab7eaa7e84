/*
 * Animates texture UVs on material slot matId of this renderer, using the entry list
 * compUNOShaderHelper holds for that slot. Start seeds each Scroll entry's UVOffset from the
 * material's current offset. LateUpdate advances Scroll offsets by ScrollSpeed and Rotate angles
 * by RotateSpeed per second. It writes results to this renderer's own material copy or to the
 * shared material, following each entry's instantiate flag.
 */
using UnityEngine;

public class UNOShaderUVAnimate: MonoBehaviour {

	public UNOShaderHelper compUNOShaderHelper;
	public int matId=0;

	// Use this for initialization
	void Start () {
		// The null check guards only the loop; Scroll entries whose property the material lacks
		// are skipped.
		if(GetComponent<Renderer>().sharedMaterials[matId]!=null)
		for (int j = 0; j < compUNOShaderHelper.materialsList[matId].animate.Count; j++)
		{
			if(compUNOShaderHelper.materialsList[matId].animate[j].AnimateUV==UNOShaderHelper.UNOShaderHelperData.UNOShaderAnimData.AnimateUVs.Scroll&&GetComponent<Renderer>().sharedMaterials[matId].HasProperty(compUNOShaderHelper.materialsList[matId].animate[j].propertyName))
			{
				compUNOShaderHelper.materialsList[matId].animate[j].UVOffset=GetComponent<Renderer>().sharedMaterials[matId].GetTextureOffset(compUNOShaderHelper.materialsList[matId].animate[j].propertyName);		
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void LateUpdate() {
		if(GetComponent<Renderer>().sharedMaterials[matId]!=null)
		{
			for (int j = 0; j < compUNOShaderHelper.materialsList[matId].animate.Count; j++)
			{
				//uv动画 offset
				if(compUNOShaderHelper.materialsList[matId].animate[j].AnimateUV==UNOShaderHelper.UNOShaderHelperData.UNOShaderAnimData.AnimateUVs.Scroll&&GetComponent<Renderer>().sharedMaterials[matId].HasProperty(compUNOShaderHelper.materialsList[matId].animate[j].propertyName))
				{
					// UVOffset keeps growing without wrapping; the offset is applied as given.
					compUNOShaderHelper.materialsList[matId].animate[j].UVOffset+=compUNOShaderHelper.materialsList[matId].animate[j].ScrollSpeed*Time.deltaTime;
					if(compUNOShaderHelper.materialsList[matId].animate[j].instantiate==true)
					{
						// Renderer.materials gives this renderer its own instances, so only this
						// object changes; the sharedMaterials branch affects every renderer using
						// the material.
						GetComponent<Renderer>().materials[matId].SetTextureOffset(compUNOShaderHelper.materialsList[matId].animate[j].propertyName,compUNOShaderHelper.materialsList[matId].animate[j].UVOffset);
					}else
					{
						GetComponent<Renderer>().sharedMaterials[matId].SetTextureOffset(compUNOShaderHelper.materialsList[matId].animate[j].propertyName,compUNOShaderHelper.materialsList[matId].animate[j].UVOffset);
					}
				}
				//uv动画 rotate
				if(compUNOShaderHelper.materialsList[matId].animate[j].AnimateUV==UNOShaderHelper.UNOShaderHelperData.UNOShaderAnimData.AnimateUVs.Rotate)
				{
					// The product M2T*M0R*m1T moves the pivot to the origin, rotates about Z and
					// moves back. For example, pivot (0.5,0.5) spins UVs around the texture
					// centre.
					Matrix4x4 m1T = Matrix4x4.TRS (-compUNOShaderHelper.materialsList[matId].animate[j].RotatePivot, Quaternion.identity, new Vector3 (1, 1, 1));
					// UVRotate is accumulated inside the Euler call, adding RotateSpeed*deltaTime
					// degrees each frame.
					Matrix4x4 M0R = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.Euler(0,0,compUNOShaderHelper.materialsList[matId].animate[j].UVRotate+=compUNOShaderHelper.materialsList[matId].animate[j].RotateSpeed*Time.deltaTime), new Vector3 (1, 1, 1));
					Matrix4x4 M2T  = Matrix4x4.TRS (compUNOShaderHelper.materialsList[matId].animate[j].RotatePivot, Quaternion.identity, new Vector3 (1, 1, 1));
					
					if(compUNOShaderHelper.materialsList[matId].animate[j].instantiate==true)
					{
						// The matrix goes to the shader property named by the entry's matrix
						// field; Rotate entries have no HasProperty test.
						GetComponent<Renderer>().materials[matId].SetMatrix(compUNOShaderHelper.materialsList[matId].animate[j].matrix, M2T*M0R*m1T);
					}else
					{
						GetComponent<Renderer>().sharedMaterials[matId].SetMatrix(compUNOShaderHelper.materialsList[matId].animate[j].matrix, M2T*M0R*m1T);
					}
				}
			}
		}
	}
}
