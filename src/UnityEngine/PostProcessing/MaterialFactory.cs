/*
 * Caches one Material per shader name, building it on first request and destroying every cached
 * material on Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public sealed class MaterialFactory : IDisposable
    {
        Dictionary<string, Material> m_Materials;

        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        public Material Get(string shaderName)
        {
            Material material;

            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);

                // A missing shader throws instead of returning null, so callers never get a null
                // material.
                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

                // The name keeps the text after the last '/': "Hidden/Post FX/Bloom" becomes
                // "PostFX - Bloom", and with no '/' LastIndexOf gives -1, keeping the whole name.
                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };

                m_Materials.Add(shaderName, material);
            }

            return material;
        }

        public void Dispose()
        {
            foreach (var kvp in m_Materials)
            {
                var material = kvp.Value;
                GraphicsUtils.Destroy(material);
            }

            // Clearing after destroying lets the factory be reused, since later Get calls build
            // fresh materials.
            m_Materials.Clear();
        }
    }
}
