using UnityEngine;

public class BezierPath : MonoBehaviour {

	public Vector3[] Points;			//опорные точки: кубические сегменты подряд, по три точки после первой
	private const int Steps = 100;		//отрезков на сегмент при измерении длины
	private Vector3[] Samples;			//точки вдоль пути
	private float[] Lengths;			//расстояние каждой точки от начала пути

	public Vector3 GetPositionByDistance(float distance)
	{										//точка на этом расстоянии вдоль кривой
		if (Lengths == null) {
			Measure ();
		}
		int last = Lengths.Length - 1;
		if (distance <= 0) {
			return Samples [0];
		}
		if (distance >= Lengths [last]) {
			return Samples [last];
		}

		int low = 0;						//ищем отрезок, на котором лежит расстояние
		int high = last;
		while (high - low > 1) {
			int middle = (low + high) / 2;
			if (Lengths [middle] < distance) {
				low = middle;
			} else {
				high = middle;
			}
		}
		float k = (distance - Lengths [low]) / (Lengths [high] - Lengths [low]);
		return Samples [low] + (Samples [high] - Samples [low]) * k;
	}

	private void Measure()
	{										//разбиваем сегменты на отрезки и складываем их длины
		Samples = new Vector3[(Points.Length - 1) / 3 * Steps + 1];
		Lengths = new float[Samples.Length];
		Samples [0] = Points [0];
		for (int i = 1; i < Samples.Length; i++) {
			int s = 3 * ((i - 1) / Steps);
			float u = (float)((i - 1) % Steps + 1) / Steps;
			float v = 1f - u;
			Samples [i] = Points [s] * (v * v * v) + Points [s + 1] * (3f * v * v * u) + Points [s + 2] * (3f * v * u * u) + Points [s + 3] * (u * u * u);
			Lengths [i] = Lengths [i - 1] + (Samples [i] - Samples [i - 1]).magnitude;
		}
	}
}
