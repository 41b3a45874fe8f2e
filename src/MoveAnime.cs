/*
 * Splits the straight-line gap from start to end into equal per-frame steps; for example, start
 * (0,0), end (10,4) and frame 5 give (2,0.8) each frame.
 */
using UnityEngine;

public class MoveAnime  {
	// スタート位置、ゴール位置、フレーム数を受け取ってその量、１フレームで進ませる。
	public static Vector2 GetDisplacement(Vector2 start, Vector2 end, int frame) {
		Vector2 vec2 = new Vector2(
			(end.x - start.x) / frame,
			(end.y - start.y) / frame
		);
		return vec2;
	}
	public static Vector3 GetDisplacement(Vector3 start, Vector3 end, float frame) {
		Vector3 vec3 = new Vector3(
			(end.x - start.x) / frame,
			(end.y - start.y) / frame,
			(end.z - start.z) / frame
		);
		return vec3;
	}
}
