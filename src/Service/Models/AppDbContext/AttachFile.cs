/*
 * Holds the record of a stored file (name, path, size and three timestamps) and a flat copy of it.
 * Implicit conversions in both directions copy each of the seven properties, so code can pass
 * either type where the other is expected.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AttachFile {
        public Guid Uid { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public long FileSize { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
    }

    public class AttachFileAutoDTO {        
        public Guid Uid { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public long FileSize { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        /// <summary>
        /// Null input gives null rather than throwing. DateCreated is non-nullable and carries over
        /// its default even when it was never set, while CreatedAt and UpdatedAt keep a null.
        /// </summary>
        public static implicit operator AttachFileAutoDTO(AttachFile entity) {
            if (entity == null) { return null; }
            return new AttachFileAutoDTO() { 
                    Uid= entity.Uid, 
                    FileName= entity.FileName, 
                    FilePath= entity.FilePath, 
                    FileSize= entity.FileSize, 
                    DateCreated= entity.DateCreated, 
                    CreatedAt= entity.CreatedAt, 
                    UpdatedAt= entity.UpdatedAt
            };
        }

        /// <summary>
        /// Each call builds a new AttachFile, so later edits to the DTO do not reach the entity it
        /// came from or the one it produced.
        /// </summary>
        public static implicit operator AttachFile(AttachFileAutoDTO entity) {
            if (entity == null) { return null; }
            return new AttachFile() { 
                    Uid = entity.Uid, 
                    FileName = entity.FileName, 
                    FilePath = entity.FilePath, 
                    FileSize = entity.FileSize, 
                    DateCreated = entity.DateCreated, 
                    CreatedAt = entity.CreatedAt, 
                    UpdatedAt = entity.UpdatedAt
            };
        }
    }
}
